namespace Selrilia.Negocio.SWSelrilia
{
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;




    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.selrilia.example/SWSelrilia")]
    public class Solicitud
    {

        private int codigoUsuarioField;

        private string numeroSocioField;

        private string codigoLicenciaField;

        private string iDMaquinaField;

        private string mensajeField;

        private System.DateTime selloField;

        /// <remarks/>
        public int CodigoUsuario
        {
            get
            {
                return this.codigoUsuarioField;
            }
            set
            {
                this.codigoUsuarioField = value;
            }
        }

        /// <remarks/>
        public string NumeroSocio
        {
            get
            {
                return this.numeroSocioField;
            }
            set
            {
                this.numeroSocioField = value;
            }
        }

        /// <remarks/>
        public string CodigoLicencia
        {
            get
            {
                return this.codigoLicenciaField;
            }
            set
            {
                this.codigoLicenciaField = value;
            }
        }

        /// <remarks/>
        public string IDMaquina
        {
            get
            {
                return this.iDMaquinaField;
            }
            set
            {
                this.iDMaquinaField = value;
            }
        }

        /// <remarks/>
        public string Mensaje
        {
            get
            {
                return this.mensajeField;
            }
            set
            {
                this.mensajeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Sello
        {
            get
            {
                return this.selloField;
            }
            set
            {
                this.selloField = value;
            }
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.selrilia.example/SWSelrilia")]
    public class Respuesta
    {

        private ECodigoRespusta codigoRespustaField;

        private int codigoUsuarioField;

        private string mensajeField;

        private System.DateTime selloField;

        /// <remarks/>
        public ECodigoRespusta CodigoRespusta
        {
            get
            {
                return this.codigoRespustaField;
            }
            set
            {
                this.codigoRespustaField = value;
            }
        }

        /// <remarks/>
        public int CodigoUsuario
        {
            get
            {
                return this.codigoUsuarioField;
            }
            set
            {
                this.codigoUsuarioField = value;
            }
        }

        /// <remarks/>
        public string Mensaje
        {
            get
            {
                return this.mensajeField;
            }
            set
            {
                this.mensajeField = value;
            }
        }

        /// <remarks/>
        public System.DateTime Sello
        {
            get
            {
                return this.selloField;
            }
            set
            {
                this.selloField = value;
            }
        }
    }

}
