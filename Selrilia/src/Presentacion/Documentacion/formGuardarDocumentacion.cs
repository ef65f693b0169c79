using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.IU;

namespace Selrilia.Presentacion.Documentacion
{
    /// <summary>
    /// Documento de un individuo. Uno nuevo pide el fichero, que al aceptar se copia a la carpeta
    /// de documentos con su nombre; en uno guardado solo cambian la descripción y la remisión. El
    /// documento recibido se rellena en el sitio y se guarda con el individuo.
    /// </summary>
    public class formGuardarDocumentacion : Form
    {
        private int idIndividuo;
        private Documento documento;
        private TextBox txbArchivo = new TextBox(), txbTexto = new TextBox();
        private CheckBox chRemitido = new CheckBox();
        private DateTimePicker dtRemitido = new DateTimePicker();
        private Button btnExaminar = new Button(), btnAceptar = new Button(), btnCancelar = new Button();

        public formGuardarDocumentacion(int idIndividuo, Documento documento)
        {
            this.idIndividuo = idIndividuo;
            this.documento = documento;
            Text = "Documento";
            ClientSize = new Size(430, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            string[] etiquetas = { "Fichero", "Descripción", "Remitido" };
            Control[] campos = { txbArchivo, txbTexto, chRemitido };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(10, 13 + i * 28), AutoSize = true });
                campos[i].Bounds = new Rectangle(100, 10 + i * 28, 280, 22);
                Controls.Add(campos[i]);
            }
            chRemitido.Width = 20;
            dtRemitido.Bounds = new Rectangle(125, 66, 120, 22);
            dtRemitido.Format = DateTimePickerFormat.Short;
            btnExaminar.Text = "...";
            btnExaminar.Bounds = new Rectangle(385, 9, 35, 24);
            btnExaminar.Click += new EventHandler(btnExaminar_Click);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Bounds = new Rectangle(264, 115, 75, 25);
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Bounds = new Rectangle(345, 115, 75, 25);
            btnCancelar.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { dtRemitido, btnExaminar, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            Selrilia.Presentacion.Coleccion.Individuos.formAltaIndividuo.Nombrar(this);

            bool nuevo = string.IsNullOrEmpty(documento.Nombre);
            txbArchivo.Text = documento.Nombre;
            txbArchivo.ReadOnly = !nuevo;
            btnExaminar.Enabled = nuevo;
            txbTexto.Text = documento.Texto;
            chRemitido.Checked = documento.Remitido;
            if (documento.FechaRemitido.HasValue)
            {
                dtRemitido.Value = documento.FechaRemitido.Value;
            }
        }

        private void btnExaminar_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialogo = new OpenFileDialog();
            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                txbArchivo.Text = dialogo.FileName;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(documento.Nombre))
                {
                    if (!File.Exists(txbArchivo.Text))
                    {
                        MessageBox.Show("Debe elegir el fichero del documento", "Faltan datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string nombre = Path.GetFileName(txbArchivo.Text);
                    Util.GuardarArchivo(txbArchivo.Text, idIndividuo, nombre);
                    documento.Nombre = nombre;
                }
                documento.Texto = txbTexto.Text;
                documento.Remitido = chRemitido.Checked;
                documento.FechaRemitido = chRemitido.Checked ? dtRemitido.Value.Date : (DateTime?)null;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                new frmMensajeError("Error", "No se pudo guardar el documento", ex).ShowDialog();
            }
        }
    }
}
