using System;
using System.Windows.Forms;
using Selrilia.Clases.Comunicacion;
using Selrilia.Negocio;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Pide los datos de la licencia (código de usuario, número de socio y los cinco números de
    /// la licencia), los guarda y los valida con el servidor de licencias.
    /// </summary>
    public partial class formLicencia : Form
    {
        private NegocioLicencias negocio;
        private string versionBdd;

        /// <summary>
        /// Resultado de la última comprobación de la licencia.
        /// </summary>
        public EResultados Resultado { get; private set; }

        public formLicencia(NegocioLicencias negocio, string versionBdd, EResultados resultado)
        {
            InitializeComponent();
            this.negocio = negocio;
            this.versionBdd = versionBdd;
            this.Resultado = resultado;
            this.lblEstado.Text = Program.Mensaje(resultado);
        }

        /// <summary>
        /// Guarda los datos de la licencia y la valida; el formulario se cierra con OK si es
        /// válida y con Abort si no lo es.
        /// </summary>
        public EResultados Validar(int codigoUsuario, string numeroSocio, int licencia1, int licencia2, int licencia3, int licencia4, int licencia5)
        {
            negocio.GuardarDatosLicencia(codigoUsuario, numeroSocio, licencia1, licencia2, licencia3, licencia4, licencia5);
            Resultado = negocio.ValidarLicencia(Program.VersionApp, versionBdd);
            this.DialogResult = Resultado == EResultados.OK ? DialogResult.OK : DialogResult.Abort;
            return Resultado;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            TextBox[] cajas = { txbLicencia1, txbLicencia2, txbLicencia3, txbLicencia4, txbLicencia5 };
            int[] licencia = new int[5];
            int codigo;
            bool correcto = int.TryParse(txbCodigoUsuario.Text, out codigo);
            for (int i = 0; i < cajas.Length; i++)
            {
                correcto &= int.TryParse(cajas[i].Text, out licencia[i]);
            }
            if (!correcto)
            {
                lblEstado.Text = "El código de usuario y los cinco números de la licencia deben ser números.";
                return;
            }
            try
            {
                Validar(codigo, txbNumeroSocio.Text.Trim(), licencia[0], licencia[1], licencia[2], licencia[3], licencia[4]);
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }
    }
}
