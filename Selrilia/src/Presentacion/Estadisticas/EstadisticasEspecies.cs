/*
 * Builds a donut chart of how the active collection's species split across CITES appendices. The
 * load handler fills the chart-type selector. The button handler loads the species, sorts them
 * into four appendix groups and turns each group into a percentage. It then labels each percentage
 * with its appendix text and hands the values to the chart control to draw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Negocio;
using WMGrafica;

namespace Selrilia.Presentacion.Estadisticas
{
    public partial class EstadisticasEspecies : Form
    {
        private NegocioEspecies negocio_especies = new NegocioEspecies();
        /// <summary>
        /// Holds the chart-type options that become the combo box's data source.
        /// </summary>
        private List<String> listaTipo = new List<string>();
        
        public EstadisticasEspecies()
        {
            InitializeComponent();
        }

        private void EstadisticasEspecies_Load(object sender, EventArgs e)
        {
            listaTipo.Add("ESPECIES POR PROTECCION CITES");
            // The entry is added before binding, so the combo box shows it as soon as the form
            // loads.
            cmbTipoGrafica.DataSource = listaTipo;
        }

        private void btnGrafica_Click(object sender, EventArgs e)
        {
            // An active collection is required here, because reading Value on an empty nullable
            // throws.
            EspecieLista miLista = negocio_especies.Listar(null, UsuarioActivo.IDColeccionActiva.Value);
            EspecieLista listaApCites2 = new EspecieLista();
            EspecieLista listaApCites3 = new EspecieLista();
            EspecieLista listaApCites4 = new EspecieLista();
            EspecieLista listaApCites7 = new EspecieLista();
            // The checks are separate ifs on one ID, so each species lands in at most one group.
            // Species with any other ID join no group but still count in the total.
            foreach (Especie item in miLista)
            {
                if (item.DatosApendiceCites.ID == 2)
                {
                    listaApCites2.Add(item);
                }
                if (item.DatosApendiceCites.ID == 3)
                {
                    listaApCites3.Add(item);
                }
                if (item.DatosApendiceCites.ID == 4)
                {
                    listaApCites4.Add(item);
                }
                if (item.DatosApendiceCites.ID == 7)
                {
                    listaApCites7.Add(item);
                }
            }
            List<clsValoresRepresent> myLista = new List<clsValoresRepresent>();
            clsValoresRepresent mydato = new clsValoresRepresent();
            // Each group's label is its appendix's text, so a group with no species is a slice of 0.
            ItemsLista apendices = new NegocioMaestros().ListarApendiceCites();
            mydato.Nombre = apendices[apendices.BuscarID(2)].Texto;
            // Each share is a percentage of all listed species. For example, 10 of 40 species
            // gives 10 * 100f / 40 = 25.
            mydato.Valor = (listaApCites2.Count * 100f) / miLista.Count;
            myLista.Add(mydato);
            mydato = new clsValoresRepresent();
            mydato.Nombre = apendices[apendices.BuscarID(3)].Texto;
            mydato.Valor = (listaApCites3.Count * 100f) / miLista.Count;
            myLista.Add(mydato);
            mydato = new clsValoresRepresent();
            mydato.Nombre = apendices[apendices.BuscarID(4)].Texto;
            mydato.Valor = (listaApCites4.Count * 100f) / miLista.Count;
            myLista.Add(mydato);
            mydato = new clsValoresRepresent();
            mydato.Nombre = apendices[apendices.BuscarID(7)].Texto;
            mydato.Valor = (listaApCites7.Count * 100f) / miLista.Count;
            myLista.Add(mydato);
            morrisGraf.ValoresDonut = myLista;
            morrisGraf.tipoGrafica = WinMorrisGrafica.TiposGrafica.Donut;
            morrisGraf.ModificadorDonut = WinMorrisGrafica.Modificador.Porcentaje;
            // The chart type and modifier are set before drawing.
            morrisGraf.dibujaGrrafica();
        }
    }
}
