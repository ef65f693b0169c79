using System;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    /// <summary>
    /// Lists the living individuals of one sex, species and enclosure to pick a parent: one,
    /// copied into the given IndividuoCompleto, or several, added to the given list; or all the
    /// collection's individuals to pick one.
    /// </summary>
    public partial class formListaIndividuos : Form
    {
        private IndividuoCompleto individuo;
        private IndividuoLista seleccion;
        private Especie especie;
        private Recinto recinto;
        private Individuo.ETipoSexo sexo;
        private IndividuoLista lista;
        private bool todos;

        public formListaIndividuos(IndividuoCompleto individuo, Especie especie, Recinto recinto, Individuo.ETipoSexo sexo)
        {
            InitializeComponent();
            this.individuo = individuo;
            this.especie = especie;
            this.recinto = recinto;
            this.sexo = sexo;
        }

        /// <summary>
        /// Parameters come in a different order than in the first constructor. This form adds the
        /// chosen rows to seleccion instead of filling an IndividuoCompleto.
        /// </summary>
        public formListaIndividuos(IndividuoLista seleccion, Individuo.ETipoSexo sexo, Recinto recinto, Especie especie)
            : this((IndividuoCompleto)null, especie, recinto, sexo)
        {
            this.seleccion = seleccion;
            gridIndividuos.MultiSelect = true;
        }

        public formListaIndividuos(IndividuoCompleto individuo)
            : this(individuo, null, null, Individuo.ETipoSexo.Macho)
        {
            todos = true;
        }

        private void formListaIndividuos_Load(object sender, EventArgs e)
        {
            try
            {
                FiltroIndividuos filtro = new FiltroIndividuos();
                filtro.BuscarSexo(sexo);
                filtro.BuscarEstado((int)Condiciones.EEstado.vivo);
                if (recinto != null && recinto.ID > 0)
                {
                    filtro.BuscarRecinto(recinto.ID);
                }
                if (especie != null && especie.ID > 0)
                {
                    filtro.BuscarEspecie(especie.ID);
                }
                lista = new NegocioIndividuos().Listar(todos ? null : filtro, UsuarioActivo.IDColeccionActiva.Value);
                gridIndividuos.AutoGenerateColumns = false;
                gridIndividuos.DataSource = lista;
            }
            catch (Exception ex)
            {
                // If loading fails, the error is shown and the form closes.
                new frmMensajeError("Error al cargar el Formulario", "", ex).ShowDialog();
                Close();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open. Double-clicking a cell also lands here.
            if (gridIndividuos.SelectedRows.Count == 0)
            {
                return;
            }
            if (seleccion != null)
            {
                foreach (DataGridViewRow fila in gridIndividuos.SelectedRows)
                {
                    // Each row index indexes lista. Nothing checks seleccion for entries already
                    // there, so choosing an individual twice adds it twice.
                    seleccion.Add(lista[fila.Index]);
                }
            }
            else
            {
                // Only the fields below are copied, into the caller's object rather than replacing
                // it.
                Individuo elegido = lista[gridIndividuos.SelectedRows[0].Index];
                individuo.ID = elegido.ID;
                individuo.Anilla = elegido.Anilla;
                individuo.Marca = elegido.Marca;
                individuo.Microchip = elegido.Microchip;
                individuo.Identificador = elegido.Identificador;
                individuo.Sexo = elegido.Sexo;
                individuo.DatosGenero = elegido.DatosGenero;
                individuo.DatosEspecie = elegido.DatosEspecie;
                individuo.DatosSubespecie = elegido.DatosSubespecie;
                individuo.DatosRecinto = elegido.DatosRecinto;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
