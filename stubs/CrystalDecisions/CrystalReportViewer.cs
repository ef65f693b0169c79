// Sustituto del visor de Crystal Reports (CrystalDecisions.Windows.Forms): una rejilla con las
// filas que el informe recibió con SetDataSource, sin el diseño del informe.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly DataGridView rejilla = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(rejilla);
        }

        public int ActiveViewIndex { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                rejilla.DataSource = (value as ReportDocument)?.Datos;
            }
        }
    }
}
