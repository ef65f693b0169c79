namespace Selrilia.Negocio.SWSelrilia {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SWSelriliaSoap", Namespace="http://www.selrilia.example/SWSelrilia")]
    public class SWSelrilia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ComprobarLicenciaOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SWSelrilia() {
            this.Url = global::Selrilia.Negocio.Properties.Settings.Default.Selrilia_Negocio_SWSelrilia_SWSelrilia;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ComprobarLicenciaCompletedEventHandler ComprobarLicenciaCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.selrilia.example/SWSelrilia/ComprobarLicencia", RequestNamespace="http://www.selrilia.example/SWSelrilia", ResponseNamespace="http://www.selrilia.example/SWSelrilia", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Respuesta ComprobarLicencia(Solicitud _datosSolicitud) {
            object[] results = this.Invoke("ComprobarLicencia", new object[] {
                        _datosSolicitud});
            return ((Respuesta)(results[0]));
        }
        
        /// <remarks/>
        public void ComprobarLicenciaAsync(Solicitud _datosSolicitud) {
            this.ComprobarLicenciaAsync(_datosSolicitud, null);
        }
        
        /// <remarks/>
        public void ComprobarLicenciaAsync(Solicitud _datosSolicitud, object userState) {
            if ((this.ComprobarLicenciaOperationCompleted == null)) {
                this.ComprobarLicenciaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComprobarLicenciaOperationCompleted);
            }
            this.InvokeAsync("ComprobarLicencia", new object[] {
                        _datosSolicitud}, this.ComprobarLicenciaOperationCompleted, userState);
        }
        
        private void OnComprobarLicenciaOperationCompleted(object arg) {
            if ((this.ComprobarLicenciaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ComprobarLicenciaCompleted(this, new ComprobarLicenciaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
