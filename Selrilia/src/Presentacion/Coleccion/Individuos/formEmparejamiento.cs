/*
 * A dialog that edits either the pairings or the quarantines of one individual, depending on which
 * constructor is used. Exactly one of the two list fields is set, and every handler branches on
 * whether cuarentenas is null. Both constructors call Construir for the layout and bind the grid
 * to the list they receive, so adding, changing or removing an entry shows in the grid at once.
 * Selecting a row copies its values into the fields, Añadir and Modificar write the fields back,
 * and Quitar deletes stored entries right away. Aceptar and Cancelar only close the dialog and
 * undo nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    /// <summary>
    /// Emparejamientos de un individuo o, con el otro constructor, sus cuarentenas. Trabaja sobre
    /// la lista recibida; las entradas nuevas se guardan con el individuo, y las ya guardadas que
    /// se quitan se borran al momento, como hace el formulario del individuo con enfermedades y
    /// documentos.
    /// </summary>
    public class formEmparejamiento : Form
    {
        /// <summary>
        /// Set only by the pairing constructor; it stays null in quarantine mode, which the
        /// handlers detect through cuarentenas.
        /// </summary>
        private EmparejamientoLista emparejamientos;
        /// <summary>
        /// Set only by the quarantine constructor; when this is non-null, every handler works on
        /// quarantines and ignores the pair combo.
        /// </summary>
        private CuarentenaLista cuarentenas;
        /// <summary>
        /// Stays 0 in quarantine mode; it is read only when a stored pairing is deleted.
        /// </summary>
        private int idIndividuo;
        /// <summary>
        /// This is the same list bound to cmbPareja, so the combo's SelectedIndex can index it
        /// directly when an entry is added.
        /// </summary>
        private IndividuoLista candidatos;
        private DataGridView grid = new DataGridView();
        private ComboBox cmbPareja = new ComboBox();
        private DateTimePicker dtInicio = new DateTimePicker(), dtFin = new DateTimePicker();
        private TextBox txbObservaciones = new TextBox();
        private Button btnAnadir = new Button(), btnModificar = new Button(), btnQuitar = new Button(), btnAceptar = new Button(), btnCancelar = new Button();

        /// <summary>
        /// Parejas posibles: individuos presentes del sexo contrario, de la misma especie y del
        /// mismo recinto.
        /// </summary>
        public formEmparejamiento(EmparejamientoLista lista, Individuo.ETipoSexo sexo, Especie especie, Recinto recinto, int idIndividuo)
        {
            emparejamientos = lista;
            this.idIndividuo = idIndividuo;
            // The array holds header and property pairs: even positions are headers, odd positions
            // are bound property names.
            Construir("Emparejamientos", new string[] { "Pareja", "Pareja", "Inicio", "FechaInicio", "Fin", "FechaFin" });
            FiltroIndividuos filtro = new FiltroIndividuos();
            filtro.BuscarEspecie(especie.ID);
            // Picks the opposite sex: Macho gives Hembra, and any other value, Hembra included,
            // gives Macho.
            filtro.BuscarSexo(sexo == Individuo.ETipoSexo.Macho ? Individuo.ETipoSexo.Hembra : Individuo.ETipoSexo.Macho);
            filtro.BuscarEstado(1);
            // A missing recinto, or one whose ID is not positive, leaves the candidates
            // unrestricted by enclosure.
            if (recinto != null && recinto.ID > 0)
            {
                filtro.BuscarRecinto(recinto.ID);
            }
            using (NegocioIndividuos negocio = new NegocioIndividuos())
            {
                candidatos = negocio.Listar(filtro, UsuarioActivo.IDColeccionActiva.Value);
            }
            cmbPareja.DisplayMember = "Identificacion";
            // DisplayMember is set before DataSource, so the combo shows Identificacion as soon as
            // it is filled.
            cmbPareja.DataSource = candidatos;
            grid.DataSource = emparejamientos;
        }

        /// <summary>
        /// With no pair to choose, the combo is disabled and never filled, and candidatos stays
        /// null.
        /// </summary>
        public formEmparejamiento(CuarentenaLista lista)
        {
            cuarentenas = lista;
            Construir("Cuarentenas", new string[] { "Inicio", "FechaInicio", "Fin", "FechaFin", "Observaciones", "Observaciones" });
            cmbPareja.Enabled = false;
            grid.DataSource = cuarentenas;
        }

        /// <summary>
        /// Expects an even number of strings in columnas; an odd count would read past the end at i
        /// + 1.
        /// </summary>
        private void Construir(string titulo, string[] columnas)
        {
            Text = titulo;
            ClientSize = new Size(520, 330);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            grid.Bounds = new Rectangle(10, 10, 500, 170);
            // Only the listed columns appear, not every public property of the bound items.
            grid.AutoGenerateColumns = false;
            grid.ReadOnly = true;
            // Read-only grid with single, full-row selection, so Seleccionada always names exactly
            // one entry to edit or remove.
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.RowHeadersVisible = grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            for (int i = 0; i < columnas.Length; i += 2)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = columnas[i], DataPropertyName = columnas[i + 1], Width = 160 });
            }
            grid.SelectionChanged += new EventHandler(grid_SelectionChanged);
            string[] etiquetas = { "Pareja", "Inicio", "Fin", "Observaciones" };
            Control[] campos = { cmbPareja, dtInicio, dtFin, txbObservaciones };
            // Field i sits at y = 190 + 28·i, so Observaciones is at 274; each label is drawn 3
            // pixels lower to line up with its field's text.
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(10, 193 + i * 28), AutoSize = true });
                campos[i].Bounds = new Rectangle(110, 190 + i * 28, 220, 22);
                Controls.Add(campos[i]);
            }
            cmbPareja.DropDownStyle = ComboBoxStyle.DropDownList;
            dtInicio.Format = dtFin.Format = DateTimePickerFormat.Short;
            // The checkbox on dtFin decides whether the entry has an end date; unchecked means Fin
            // returns null.
            dtFin.ShowCheckBox = true;
            dtFin.Checked = false;
            Boton(btnAnadir, "Añadir", 350, 190, btnAnadir_Click);
            Boton(btnModificar, "Modificar", 350, 218, btnModificar_Click);
            Boton(btnQuitar, "Quitar", 350, 246, btnQuitar_Click);
            // Aceptar and Cancelar get no click handler; their DialogResult alone closes the form.
            Boton(btnAceptar, "Aceptar", 350, 296, null);
            Boton(btnCancelar, "Cancelar", 435, 296, null);
            btnAceptar.DialogResult = DialogResult.OK;
            btnCancelar.DialogResult = DialogResult.Cancel;
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            Controls.Add(grid);
            formAltaIndividuo.Nombrar(this);
        }

        private void Boton(Button b, string texto, int x, int y, EventHandler clic)
        {
            b.Text = texto;
            b.Bounds = new Rectangle(x, y, 80, 25);
            if (clic != null)
            {
                b.Click += clic;
            }
            Controls.Add(b);
        }

        /// <summary>
        /// Returns the current row index, or -1 when there is no current row, and is used as the
        /// index into the bound list.
        /// </summary>
        private int Seleccionada
        {
            get { return grid.CurrentRow == null ? -1 : grid.CurrentRow.Index; }
        }

        /// <summary>
        /// Muestra en los campos las fechas y observaciones de la entrada elegida.
        /// </summary>
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // With no current row, for example on an empty list, the fields keep their previous
            // values.
            if (Seleccionada < 0)
            {
                return;
            }
            DateTime inicio;
            DateTime? fin;
            if (cuarentenas != null)
            {
                inicio = cuarentenas[Seleccionada].FechaInicio;
                fin = cuarentenas[Seleccionada].FechaFin;
                txbObservaciones.Text = cuarentenas[Seleccionada].Observaciones;
            }
            else
            {
                inicio = emparejamientos[Seleccionada].FechaInicio;
                fin = emparejamientos[Seleccionada].FechaFin;
                txbObservaciones.Text = emparejamientos[Seleccionada].Observaciones;
            }
            // Assigning a Value below the picker's MinDate throws, so a default start date leaves
            // dtInicio unchanged instead.
            if (inicio > dtInicio.MinDate)
            {
                dtInicio.Value = inicio;
            }
            // Checked is set before Value so that an empty end date always reads back as null
            // through Fin.
            dtFin.Checked = fin.HasValue;
            if (fin.HasValue)
            {
                dtFin.Value = fin.Value;
            }
        }

        private DateTime? Fin
        {
            // Drops the time of day, so stored end dates are whole days.
            get { return dtFin.Checked ? dtFin.Value.Date : (DateTime?)null; }
        }

        private void btnAnadir_Click(object sender, EventArgs e)
        {
            // Quarantines need no pair, so they skip the combo check.
            if (cuarentenas != null)
            {
                cuarentenas.Add(new Cuarentena { FechaInicio = dtInicio.Value.Date, FechaFin = Fin, Observaciones = txbObservaciones.Text });
                return;
            }
            // With no candidates the index is -1, and adding is refused with a warning.
            if (cmbPareja.SelectedIndex < 0)
            {
                MessageBox.Show("Debe elegir la pareja", "Faltan datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Individuo pareja = candidatos[cmbPareja.SelectedIndex];
            Emparejamiento emparejamiento = new Emparejamiento { FechaInicio = dtInicio.Value.Date, FechaFin = Fin, Observaciones = txbObservaciones.Text };
            emparejamiento.DatosPareja.ID = pareja.ID;
            emparejamiento.DatosPareja.Texto = pareja.Identificacion;
            // The new entry is only added to the bound list here; it is saved later with the
            // individual.
            emparejamientos.Add(emparejamiento);
        }

        /// <summary>
        /// Cambia fechas y observaciones de la entrada elegida, por ejemplo para cerrarla con una fecha de fin.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            int i = Seleccionada;
            if (i < 0)
            {
                return;
            }
            if (cuarentenas != null)
            {
                cuarentenas[i].FechaInicio = dtInicio.Value.Date;
                cuarentenas[i].FechaFin = Fin;
                cuarentenas[i].Observaciones = txbObservaciones.Text;
                // The fields were set directly on the item, so ResetItem tells the grid to redraw
                // that row.
                cuarentenas.ResetItem(i);
            }
            else
            {
                emparejamientos[i].FechaInicio = dtInicio.Value.Date;
                emparejamientos[i].FechaFin = Fin;
                emparejamientos[i].Observaciones = txbObservaciones.Text;
                emparejamientos.ResetItem(i);
            }
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            int i = Seleccionada;
            if (i < 0)
            {
                return;
            }
            using (NegocioIndividuos negocio = new NegocioIndividuos())
            {
                if (cuarentenas != null)
                {
                    // Only entries with a positive ID exist in storage and are deleted there;
                    // unsaved ones are just dropped from the list.
                    if (cuarentenas[i].ID > 0)
                    {
                        negocio.EliminarCuarentena(cuarentenas[i].ID);
                    }
                    cuarentenas.RemoveAt(i);
                }
                else
                {
                    if (emparejamientos[i].ID > 0)
                    {
                        // A pairing is deleted by individual, pair, start date and collection, not
                        // by its own ID.
                        negocio.EliminarEmparejamiento(idIndividuo, emparejamientos[i].DatosPareja.ID, emparejamientos[i].FechaInicio, UsuarioActivo.IDColeccionActiva.Value);
                    }
                    emparejamientos.RemoveAt(i);
                }
            }
        }
    }
}
