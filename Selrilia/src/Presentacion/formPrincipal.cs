using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Interface;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Ventana principal MDI: el menú abre las pantallas como hijas y la barra de herramientas
    /// actúa sobre la hija activa a través de sus interfaces.
    /// </summary>
    public partial class formPrincipal : Form
    {
        public formPrincipal()
        {
            InitializeComponent();
            this.Text = "Selrilia - " + UsuarioActivo.NombreCompleto;
            CrearMenus();
        }

        /// <summary>
        /// Abre una pantalla como hija de la ventana principal.
        /// </summary>
        private void Abrir(Func<Form> crear)
        {
            try
            {
                Form hijo = crear();
                // Un formulario que falla al cargarse ya se ha cerrado; sin elección no hay ninguno.
                if (hijo == null || hijo.IsDisposed)
                {
                    return;
                }
                hijo.MdiParent = this;
                // Mono no repite MdiChildActivate cuando se cierra la última hija.
                hijo.FormClosed += formPrincipal_MdiChildActivate;
                hijo.Show();
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error al abrir el formulario", "", ex).ShowDialog();
            }
        }

        /// <summary>
        /// Añade a un menú una entrada que abre la pantalla que crea.
        /// </summary>
        private void Entrada(ToolStripMenuItem menu, string texto, Func<Form> crear)
        {
            menu.DropDownItems.Add(texto, null, (s, e) => Abrir(crear));
        }

        /// <summary>
        /// Cada hija habilita los botones que usa; sin hija, o si no es itfHijoMdi, no hay ninguno.
        /// También al cerrarse una hija (sender): la que se cierra ya no habilita ninguno.
        /// </summary>
        private void formPrincipal_MdiChildActivate(object sender, EventArgs e)
        {
            foreach (ToolStripItem boton in this.toolPrincipal.Items)
            {
                boton.Enabled = false;
            }
            itfHijoMdi hijo = this.ActiveMdiChild as itfHijoMdi;
            if (hijo != null && hijo != sender)
            {
                hijo.comprobarIconos();
            }
        }

        /// <summary>
        /// Los botones de la barra llaman a la hija activa a través de su interfaz.
        /// </summary>
        private void toolPrincipal_Click(object sender, EventArgs e)
        {
            Form hijo = this.ActiveMdiChild;
            try
            {
                if (sender == this.toolNuevo && hijo is itfNew) ((itfNew)hijo).Nuevo();
                else if (sender == this.toolEditar && hijo is itfEdit) ((itfEdit)hijo).Editar();
                else if (sender == this.toolBorrar && hijo is itfBorrar) ((itfBorrar)hijo).Borrar();
                else if (sender == this.toolImprimir && hijo is itfImprimible) ((itfImprimible)hijo).Imprimir();
                else if (sender == this.toolGuardar && hijo is itfGuardar) ((itfGuardar)hijo).Guardar();
                else if (sender == this.toolGuardar && GuardarSinInterfaz(hijo)) hijo.Close();
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }
    }
}
