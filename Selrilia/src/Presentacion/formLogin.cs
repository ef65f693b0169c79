using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Entrada del usuario.
    /// </summary>
    public partial class formLogin : Form
    {
        public formLogin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Autentifica al usuario; si es correcto queda como usuario activo, con su primera
        /// colección como colección activa, y el formulario se cierra con OK.
        /// </summary>
        /// <returns>true si el usuario y la contraseña son correctos</returns>
        public bool Entrar(string login, string clave)
        {
            Usuario usuario;
            using (NegocioUsuarios negocio = new NegocioUsuarios())
            {
                if (!negocio.Autentificar(login, clave, out usuario))
                {
                    return false;
                }
            }
            usuario.ConvertirEnActivo();
            this.DialogResult = DialogResult.OK;
            return true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Entrar(txbUsuario.Text.Trim(), txbClave.Text))
                {
                    MessageBox.Show("El usuario o la contraseña no son correctos.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txbClave.Clear();
                    txbClave.Focus();
                }
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "", ex).ShowDialog();
            }
        }
    }
}
