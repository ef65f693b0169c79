using System;
using System.Windows.Forms;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Ventana de error común a todos los formularios: título, mensaje y, si lo hay, el detalle
    /// de la excepción.
    /// </summary>
    public partial class frmMensajeError : Form
    {
        /// <summary>
        /// Mensaje con el detalle de la excepción visible.
        /// </summary>
        public frmMensajeError(string titulo, string mensaje, Exception ex)
            : this(titulo, mensaje, true, ex)
        {
        }

        /// <summary>
        /// Mensaje con excepción; mostrarDetalle indica si el detalle se ve al abrir la ventana.
        /// Sin mensaje se muestra el de la excepción.
        /// </summary>
        public frmMensajeError(string titulo, string mensaje, bool mostrarDetalle, Exception ex)
            : this(titulo, string.IsNullOrEmpty(mensaje) && ex != null ? ex.Message : mensaje)
        {
            this.txbDetalle.Text = ex == null ? string.Empty : ex.ToString();
            this.btnDetalle.Visible = ex != null;
            this.txbDetalle.Visible = mostrarDetalle && ex != null;
        }

        /// <summary>
        /// Mensaje sin excepción.
        /// </summary>
        public frmMensajeError(string titulo, string mensaje)
        {
            InitializeComponent();
            this.Text = string.IsNullOrEmpty(titulo) ? "Error" : titulo;
            this.lblMensaje.Text = mensaje;
        }

        private void btnDetalle_Click(object sender, EventArgs e)
        {
            this.txbDetalle.Visible = !this.txbDetalle.Visible;
        }
    }
}
