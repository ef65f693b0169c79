using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Especies
{
    /// <summary>
    /// Lista las especies de la colección activa para elegir una.
    /// </summary>
    public class formListaEspecies : Form
    {
        private ListBox lstEspecies = new ListBox { Dock = DockStyle.Fill, DisplayMember = "NombreCientifico" };

        public formListaEspecies()
        {
            Text = "Especies";
            StartPosition = FormStartPosition.CenterParent;
            Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstEspecies, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            lstEspecies.DataSource = new NegocioEspecies().Listar(null, UsuarioActivo.IDColeccionActiva.Value);
        }

        /// <summary>
        /// La especie elegida; null si la lista está vacía.
        /// </summary>
        public Especie Especie
        {
            get { return (Especie)lstEspecies.SelectedItem; }
        }
    }
}
