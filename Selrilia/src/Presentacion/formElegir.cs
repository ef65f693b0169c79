using System.Windows.Forms;

namespace Selrilia.Presentacion
{
    /// <summary>
    /// Lista para elegir un elemento con Aceptar o Cancelar; la base de las listas del menú.
    /// </summary>
    public class formElegir : Form
    {
        protected ListBox lstElementos = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true };

        public formElegir(string titulo)
        {
            Text = titulo;
            StartPosition = FormStartPosition.CenterParent;
            Button btnAceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstElementos, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }
    }
}
