using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selrilia.Presentacion.Coleccion.Individuos
{
    partial class formAltaIndividuo
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TabControl tabIndividuo = new TabControl();
        private TabPage pagDatos = new TabPage(), pagOrigen = new TabPage(), pagDestino = new TabPage(), pagEnfermedades = new TabPage(), pagDocumentacion = new TabPage();
        private TextBox txbGenero = new TextBox(), txbAviario = new TextBox(), txbAnilla = new TextBox(), txbAnilla2 = new TextBox(), txbMicrochip = new TextBox(),
            txbMarca = new TextBox(), txbIdentificador = new TextBox(), txbCites = new TextBox(), txbMotivoSituacion = new TextBox(), txbEmparejamiento = new TextBox(),
            txbCuarentena = new TextBox(), txbPadre = new TextBox(), txbAviarioPadre = new TextBox(), txbPadreExterno = new TextBox(), txbMadre = new TextBox(),
            txbAviarioMadre = new TextBox(), txbMadreExterna = new TextBox(), txbCausasMuerte = new TextBox(), txtSeguimiento = new TextBox();
        private TextBox txbNombreOrigen = new TextBox(), txbDNIOrigen = new TextBox(), txbDireccionOrigen = new TextBox(), txbCodigoPostalOrigen = new TextBox(),
            txbCiudadOrigen = new TextBox(), txbProvinciaOrigen = new TextBox(), txbTelefonoOrigen = new TextBox(), txbFaxOrigen = new TextBox(),
            txbEmailOrigen = new TextBox(), txbNucleoZOrigen = new TextBox(), txbCitesOrig = new TextBox(), txbObservacionOrigen = new TextBox();
        private TextBox txbNombreDest = new TextBox(), txbDniDest = new TextBox(), txbDireccionDest = new TextBox(), txbCodigoPostalDest = new TextBox(),
            txbCiudadDest = new TextBox(), txbProvinciaDest = new TextBox(), txbTelefonoDest = new TextBox(), txbFaxDest = new TextBox(),
            txbEmailDest = new TextBox(), txbNucleoZDest = new TextBox(), txbRCitesDestino = new TextBox(), txbObservacionDest = new TextBox();
        private ComboBox cmbEspecie = new ComboBox(), cmbSupespecie = new ComboBox(), cmbTiposIndividuo = new ComboBox(), cmbProdencia2 = new ComboBox(),
            cmbEstado = new ComboBox(), cmbPaisCites = new ComboBox(), cmbEstadosCites = new ComboBox(), cmbCausaBaja = new ComboBox(),
            cmbOrigPais = new ComboBox(), cmbDestPais = new ComboBox();
        private DateTimePicker dtFechNacimiento = new DateTimePicker(), dtRemiteNacimiento = new DateTimePicker(), dtFechAlta = new DateTimePicker(),
            dtRemiteAltaExterno = new DateTimePicker(), dtFechaAnillado = new DateTimePicker(), dtFechaRemiteMacado = new DateTimePicker(),
            dtFechaEstadoCites = new DateTimePicker(), dtFechBaja = new DateTimePicker(), dtFechRemiteBaja = new DateTimePicker(),
            dtRecepcion = new DateTimePicker(), dtEnvio = new DateTimePicker(), dtSeguimiento = new DateTimePicker();
        private RadioButton rbEjemplar = new RadioButton(), rbCria = new RadioButton(), rbMacho = new RadioButton(), rbHembra = new RadioButton(),
            rbDesconocido = new RadioButton(), rbInterno = new RadioButton(), rbExterno = new RadioButton(), rbMadreInterna = new RadioButton(),
            rbMadreExterna = new RadioButton();
        private CheckBox chExento = new CheckBox(), chBaja = new CheckBox();
        private Button btnGenero = new Button(), btnAviario = new Button(), btnPadre = new Button(), btnBuscaAviarioPadre = new Button(), btnMadre = new Button(),
            btnBuscaAviarioMadre = new Button(), btnBuscarEmparejamiento = new Button(), btnCuarentena = new Button(), btnQuitarFoto = new Button(),
            btnIrHuevo = new Button(), btnAgendaOrigen = new Button(), btnAddOrigen = new Button(), btnAgendaDestino = new Button(),
            btAddAgendaDestino = new Button(), btnAddEnf = new Button(), btnModifEnf = new Button(), btnDelEnf = new Button(), btAddSeguimiento = new Button(),
            btnAddDocumentacion = new Button(), btnEditar = new Button(), btnDelDocumentacion = new Button(), btnGuardar = new Button();
        private DataGridView gridPadres = new DataGridView(), gridMadres = new DataGridView(), gridEnfermedades = new DataGridView(),
            gridSeguimiento = new DataGridView(), gridDocumentacion = new DataGridView();
        private Label lblRemitNacimiento = new Label(), lblFAlta = new Label(), lblComAlta = new Label(), lblRemitMarcado = new Label(), lblCausaMuerte = new Label();
        private GroupBox gbBaja = new GroupBox();
        private PictureBox pictureFoto = new PictureBox();
        private int orden;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Cinco pestañas: datos (0), origen (1), destino (2), enfermedades y seguimiento (3) y
        /// documentación (4); el código cambia de pestaña por esos índices. Guardar queda fuera de
        /// ellas para seguir activo cuando el modo bloquea las páginas.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAltaIndividuo));
            this.SuspendLayout();
            this.tabIndividuo.Bounds = new Rectangle(4, 4, 876, 520);
            this.pagDatos.Text = "Datos";
            this.pagOrigen.Text = "Origen";
            this.pagDestino.Text = "Destino";
            this.pagEnfermedades.Text = "Enfermedades y seguimiento";
            this.pagDocumentacion.Text = "Documentación";
            this.tabIndividuo.TabPages.AddRange(new TabPage[] { pagDatos, pagOrigen, pagDestino, pagEnfermedades, pagDocumentacion });
            this.tabIndividuo.KeyUp += new KeyEventHandler(this.tabIndividuo_KeyUp);
            foreach (TextBox t in new TextBox[] { txbGenero, txbAviario, txbPadre, txbMadre, txbAviarioPadre, txbAviarioMadre, txbEmparejamiento, txbCuarentena })
            {
                t.ReadOnly = true;
            }
            foreach (ComboBox c in new ComboBox[] { cmbEspecie, cmbSupespecie, cmbTiposIndividuo, cmbProdencia2, cmbEstado, cmbPaisCites, cmbEstadosCites, cmbCausaBaja, cmbOrigPais, cmbDestPais })
            {
                c.DropDownStyle = ComboBoxStyle.DropDownList;
                c.ValueMember = "ID";
                c.DisplayMember = "Texto";
            }
            this.cmbEspecie.DisplayMember = "Nombre";
            foreach (DateTimePicker d in new DateTimePicker[] { dtFechNacimiento, dtRemiteNacimiento, dtRemiteAltaExterno, dtFechaAnillado, dtFechaRemiteMacado, dtFechaEstadoCites, dtFechBaja, dtFechRemiteBaja })
            {
                d.ShowCheckBox = true;
            }
            // Sin comunicación del marcado hasta que el usuario la marque.
            this.dtFechaRemiteMacado.Checked = false;
            foreach (DateTimePicker d in new DateTimePicker[] { dtFechNacimiento, dtRemiteNacimiento, dtFechAlta, dtRemiteAltaExterno, dtFechaAnillado, dtFechaRemiteMacado, dtFechaEstadoCites, dtFechBaja, dtFechRemiteBaja, dtRecepcion, dtEnvio, dtSeguimiento })
            {
                d.Format = DateTimePickerFormat.Short;
            }
            // 
            // pagDatos: columna 0, el individuo; columna 1, sus marcas y CITES; columna 2, padres y foto
            // 
            Campo(pagDatos, "Género", txbGenero, 0, 0, 140);
            Boton(pagDatos, btnGenero, "...", 255, 7, 28, new EventHandler(this.btnGenero_Click));
            Campo(pagDatos, "Especie", cmbEspecie, 0, 1);
            Campo(pagDatos, "Subespecie", cmbSupespecie, 0, 2);
            Campo(pagDatos, "Recinto", txbAviario, 0, 3, 140);
            Boton(pagDatos, btnAviario, "...", 255, 85, 28, new EventHandler(this.btnAviario_Click));
            Opciones(pagDatos, "Tipo", 0, 4, Opcion(rbEjemplar, "Ejemplar"), Opcion(rbCria, "Cría"));
            Opciones(pagDatos, "Sexo", 0, 5, Opcion(rbMacho, "Macho"), Opcion(rbHembra, "Hembra"), Opcion(rbDesconocido, "Desc."));
            Campo(pagDatos, "F. nacimiento", dtFechNacimiento, 0, 6);
            Campo(pagDatos, "Com. nacimiento", dtRemiteNacimiento, 0, 7, 170, lblRemitNacimiento);
            Campo(pagDatos, "Procedencia", cmbTiposIndividuo, 0, 8, 82);
            Campo(pagDatos, null, cmbProdencia2, 0, 8, 82);
            cmbProdencia2.Left += 88;
            Campo(pagDatos, "Estado", cmbEstado, 0, 9);
            Campo(pagDatos, "F. alta", dtFechAlta, 0, 10, 170, lblFAlta);
            Campo(pagDatos, "Com. alta", dtRemiteAltaExterno, 0, 11, 170, lblComAlta);
            chExento.Text = "Exento de remisión";
            Campo(pagDatos, null, chExento, 0, 12);
            Campo(pagDatos, "Anilla", txbAnilla, 1, 0);
            Campo(pagDatos, "Anilla 2", txbAnilla2, 1, 1);
            Campo(pagDatos, "F. anillado", dtFechaAnillado, 1, 2);
            Campo(pagDatos, "Microchip", txbMicrochip, 1, 3);
            Campo(pagDatos, "Marca", txbMarca, 1, 4);
            Campo(pagDatos, "Com. marcado", dtFechaRemiteMacado, 1, 5, 170, lblRemitMarcado);
            Campo(pagDatos, "Identificador", txbIdentificador, 1, 6);
            Campo(pagDatos, "CITES", txbCites, 1, 7);
            Campo(pagDatos, "País CITES", cmbPaisCites, 1, 8);
            Campo(pagDatos, "Situación CITES", cmbEstadosCites, 1, 9);
            Campo(pagDatos, "F. situación", dtFechaEstadoCites, 1, 10);
            Campo(pagDatos, "Motivo situación", txbMotivoSituacion, 1, 11);
            Campo(pagDatos, "Pareja", txbEmparejamiento, 1, 12, 140);
            Boton(pagDatos, btnBuscarEmparejamiento, "...", 540, 319, 28, new EventHandler(this.btnBuscarEmparejamiento_Click));
            Campo(pagDatos, "Cuarentena", txbCuarentena, 1, 13, 140);
            Boton(pagDatos, btnCuarentena, "...", 540, 345, 28, new EventHandler(this.btnCuarentena_Click));
            Opciones(pagDatos, "Padre", 2, 0, Opcion(rbInterno, "Interno"), Opcion(rbExterno, "Externo"));
            Campo(pagDatos, "Padre interno", txbPadre, 2, 1, 140);
            Boton(pagDatos, btnPadre, "...", 825, 33, 28, new EventHandler(this.btnPadre_Click));
            Campo(pagDatos, "Recinto padre", txbAviarioPadre, 2, 2, 140);
            Boton(pagDatos, btnBuscaAviarioPadre, "...", 825, 59, 28, new EventHandler(this.btnBuscaAviarioPadre_Click));
            Campo(pagDatos, "Padre externo", txbPadreExterno, 2, 3);
            Opciones(pagDatos, "Madre", 2, 4, Opcion(rbMadreInterna, "Interna"), Opcion(rbMadreExterna, "Externa"));
            Campo(pagDatos, "Madre interna", txbMadre, 2, 5, 140);
            Boton(pagDatos, btnMadre, "...", 825, 137, 28, new EventHandler(this.btnMadre_Click));
            Campo(pagDatos, "Recinto madre", txbAviarioMadre, 2, 6, 140);
            Boton(pagDatos, btnBuscaAviarioMadre, "...", 825, 163, 28, new EventHandler(this.btnBuscaAviarioMadre_Click));
            Campo(pagDatos, "Madre externa", txbMadreExterna, 2, 7);
            Campo(pagDatos, "Foto", pictureFoto, 2, 8);
            this.pictureFoto.Height = 100;
            this.pictureFoto.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureFoto.BorderStyle = BorderStyle.FixedSingle;
            this.pictureFoto.Click += new EventHandler(this.pictureFoto_Click);
            Boton(pagDatos, btnQuitarFoto, "Quitar foto", 683, 319, 82, new EventHandler(this.btnQuitarFoto_Click));
            Boton(pagDatos, btnIrHuevo, "Ver huevo", 771, 319, 82, new EventHandler(this.btnIrHuevo_Click));
            chBaja.Text = "Baja";
            Campo(pagDatos, null, chBaja, 0, 14);
            this.chBaja.CheckedChanged += new EventHandler(this.chBaja_CheckedChanged);
            this.gbBaja.Text = "Baja";
            this.gbBaja.Bounds = new Rectangle(4, 398, 858, 78);
            Campo(gbBaja, "Causa", cmbCausaBaja, 0, 0);
            Campo(gbBaja, "F. baja", dtFechBaja, 1, 0);
            Campo(gbBaja, "Com. baja", dtFechRemiteBaja, 2, 0);
            Campo(gbBaja, "Causa muerte", txbCausasMuerte, 0, 1, 455, lblCausaMuerte);
            this.cmbCausaBaja.SelectedIndexChanged += new EventHandler(this.cmbCausaBaja_SelectedIndexChanged);
            this.pagDatos.Controls.Add(gbBaja);
            this.cmbEspecie.SelectedIndexChanged += new EventHandler(this.cmbEspecie_SelectedIndexChanged);
            this.cmbTiposIndividuo.SelectedIndexChanged += new EventHandler(this.cmbTiposIndividuo_SelectedIndexChanged);
            this.dtFechaRemiteMacado.ValueChanged += new EventHandler(this.dtFechaRemiteMacado_ValueChanged);
            this.dtRemiteAltaExterno.ValueChanged += new EventHandler(this.dtRemiteAltaExterno_ValueChanged);
            // 
            // pagOrigen: datos de quien entregó el individuo; las rejillas de padres son para especies polígamas
            // 
            CamposContacto(pagOrigen, txbNombreOrigen, txbDNIOrigen, txbDireccionOrigen, txbCodigoPostalOrigen, txbCiudadOrigen, txbProvinciaOrigen, cmbOrigPais,
                txbTelefonoOrigen, txbFaxOrigen, txbEmailOrigen, txbNucleoZOrigen, txbCitesOrig, txbObservacionOrigen);
            Campo(pagOrigen, "F. recepción", dtRecepcion, 1, 5);
            this.dtRecepcion.ValueChanged += new EventHandler(this.dtRecepcion_ValueChanged);
            Boton(pagOrigen, btnAgendaOrigen, "Agenda...", 683, 111, 82, new EventHandler(this.btnAgendaOrigen_Click));
            Boton(pagOrigen, btnAddOrigen, "A la agenda", 771, 111, 82, new EventHandler(this.btnAddOrigen_Click));
            Rejilla(pagOrigen, gridPadres, new Rectangle(8, 216, 420, 240), "Padres", "Texto");
            Rejilla(pagOrigen, gridMadres, new Rectangle(440, 216, 420, 240), "Madres", "Texto");
            // 
            // pagDestino: datos de quien recibe el individuo dado de baja
            // 
            CamposContacto(pagDestino, txbNombreDest, txbDniDest, txbDireccionDest, txbCodigoPostalDest, txbCiudadDest, txbProvinciaDest, cmbDestPais,
                txbTelefonoDest, txbFaxDest, txbEmailDest, txbNucleoZDest, txbRCitesDestino, txbObservacionDest);
            Campo(pagDestino, "F. envío", dtEnvio, 1, 5);
            this.txbRCitesDestino.TextChanged += new EventHandler(this.txbRCitesDestino_TextChanged);
            Boton(pagDestino, btnAgendaDestino, "Agenda...", 683, 111, 82, new EventHandler(this.btnAgendaDestino_Click));
            Boton(pagDestino, btAddAgendaDestino, "A la agenda", 771, 111, 82, new EventHandler(this.btAddAgendaDestino_Click));
            // 
            // pagEnfermedades
            // 
            Rejilla(pagEnfermedades, gridEnfermedades, new Rectangle(8, 8, 740, 210), "Enfermedad", "NombreEnfermedad", "Inicio", "FechaInicio", "Fin", "FechaFin",
                "Tratamiento", "Tratamiento", "Resolución", "Resolucion");
            this.gridEnfermedades.CellDoubleClick += new DataGridViewCellEventHandler(this.gridEnfermedades_CellDoubleClick);
            Boton(pagEnfermedades, btnAddEnf, "Añadir", 760, 8, 95, new EventHandler(this.btnAddEnf_Click));
            Boton(pagEnfermedades, btnModifEnf, "Modificar", 760, 38, 95, new EventHandler(this.btnModifEnf_Click));
            Boton(pagEnfermedades, btnDelEnf, "Borrar", 760, 68, 95, new EventHandler(this.btnDelEnf_Click));
            Rejilla(pagEnfermedades, gridSeguimiento, new Rectangle(8, 228, 740, 220), "Fecha", "Fecha", "Seguimiento", "Datos");
            this.dtSeguimiento.Bounds = new Rectangle(8, 458, 110, 22);
            this.txtSeguimiento.Bounds = new Rectangle(124, 458, 624, 22);
            this.pagEnfermedades.Controls.AddRange(new Control[] { dtSeguimiento, txtSeguimiento });
            Boton(pagEnfermedades, btAddSeguimiento, "Añadir nota", 760, 457, 95, new EventHandler(this.btAddSeguimiento_Click));
            // 
            // pagDocumentacion
            // 
            Rejilla(pagDocumentacion, gridDocumentacion, new Rectangle(8, 8, 740, 470), "Documento", "Nombre", "Descripción", "Texto", "Remitido", "Remitido",
                "F. remisión", "FechaRemitido");
            this.gridDocumentacion.CellDoubleClick += new DataGridViewCellEventHandler(this.gridDocumentacion_CellDoubleClick);
            Boton(pagDocumentacion, btnAddDocumentacion, "Añadir", 760, 8, 95, new EventHandler(this.btnAddDocumentacion_Click));
            Boton(pagDocumentacion, btnEditar, "Editar", 760, 38, 95, new EventHandler(this.btnEditar_Click));
            Boton(pagDocumentacion, btnDelDocumentacion, "Borrar", 760, 68, 95, new EventHandler(this.btnDelDocumentacion_Click));
            // 
            // formAltaIndividuo
            // 
            Boton(this, btnGuardar, "Guardar", 795, 530, 85, new EventHandler(this.btnGuardar_Click));
            this.Controls.Add(this.tabIndividuo);
            this.ClientSize = new Size(884, 562);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Text = "Alta de individuo";
            this.Load += new EventHandler(this.formAltaIndividuo_Load);
            this.Name = "formAltaIndividuo";
            Nombrar(this);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Etiqueta y control en la rejilla de tres columnas de una página: 285 px por columna y
        /// 26 por fila; el control empieza 105 px tras la etiqueta.
        /// </summary>
        private void Campo(Control padre, string etiqueta, Control c, int col, int fila, int ancho = 170, Label lbl = null)
        {
            int x = 8 + col * 285, y = 8 + fila * 26 + (padre is GroupBox ? 10 : 0);
            if (etiqueta != null)
            {
                lbl = lbl ?? new Label();
                lbl.Text = etiqueta;
                lbl.AutoSize = true;
                lbl.Location = new Point(x, y + 3);
                padre.Controls.Add(lbl);
            }
            c.Location = new Point(x + 105, y);
            c.Width = ancho;
            c.TabIndex = orden++;
            padre.Controls.Add(c);
        }

        private void Boton(Control padre, Button b, string texto, int x, int y, int ancho, EventHandler clic)
        {
            b.Text = texto;
            b.Bounds = new Rectangle(x, y, ancho, 24);
            b.TabIndex = orden++;
            b.Click += clic;
            padre.Controls.Add(b);
        }

        /// <summary>
        /// Da a cada control de la ventana el nombre de su campo, como hace el diseñador.
        /// </summary>
        internal static void Nombrar(Form ventana)
        {
            foreach (System.Reflection.FieldInfo campo in ventana.GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance))
            {
                Control control = campo.GetValue(ventana) as Control;
                if (control != null && control.Name.Length == 0)
                {
                    control.Name = campo.Name;
                }
            }
        }

        private static RadioButton Opcion(RadioButton rb, string texto)
        {
            rb.Text = texto;
            return rb;
        }

        /// <summary>
        /// Grupo de opciones en un panel propio, para que cada grupo se excluya por separado.
        /// </summary>
        private void Opciones(Control padre, string etiqueta, int col, int fila, params RadioButton[] opciones)
        {
            Panel panel = new Panel();
            panel.Height = 22;
            int x = 0;
            foreach (RadioButton opcion in opciones)
            {
                opcion.Bounds = new Rectangle(x, 0, TextRenderer.MeasureText(opcion.Text, opcion.Font).Width + 16, 22);
                x += opcion.Width;
                panel.Controls.Add(opcion);
            }
            Campo(padre, etiqueta, panel, col, fila, 178);
        }

        /// <summary>
        /// Rejilla de solo lectura, con una columna por cada par título/propiedad; Remitido se ve como casilla.
        /// </summary>
        private void Rejilla(Control padre, DataGridView g, Rectangle r, params string[] columnas)
        {
            g.Bounds = r;
            g.AutoGenerateColumns = false;
            g.ReadOnly = true;
            g.AllowUserToAddRows = g.AllowUserToDeleteRows = false;
            g.RowHeadersVisible = false;
            g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            for (int i = 0; i < columnas.Length; i += 2)
            {
                DataGridViewColumn columna = columnas[i + 1] == "Remitido" ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                columna.HeaderText = columnas[i];
                columna.DataPropertyName = columnas[i + 1];
                columna.Width = (r.Width - 4) * 2 / columnas.Length;
                g.Columns.Add(columna);
            }
            g.TabIndex = orden++;
            padre.Controls.Add(g);
        }

        /// <summary>
        /// Los campos de un contacto de origen o destino, en el mismo orden en las dos pestañas.
        /// </summary>
        private void CamposContacto(Control padre, TextBox nombre, TextBox dni, TextBox direccion, TextBox cp, TextBox ciudad, TextBox provincia, ComboBox pais,
            TextBox telefono, TextBox fax, TextBox email, TextBox nucleo, TextBox cites, TextBox observaciones)
        {
            Campo(padre, "Nombre", nombre, 0, 0);
            Campo(padre, "DNI", dni, 0, 1);
            Campo(padre, "Dirección", direccion, 0, 2);
            Campo(padre, "C. postal", cp, 0, 3);
            Campo(padre, "Ciudad", ciudad, 0, 4);
            Campo(padre, "Provincia", provincia, 0, 5);
            Campo(padre, "País", pais, 0, 6);
            Campo(padre, "Teléfono", telefono, 1, 0);
            Campo(padre, "Fax", fax, 1, 1);
            Campo(padre, "Email", email, 1, 2);
            Campo(padre, "Núcleo zool.", nucleo, 1, 3);
            Campo(padre, "CITES", cites, 1, 4);
            observaciones.Multiline = true;
            Campo(padre, "Observaciones", observaciones, 2, 0);
            observaciones.Height = 96;
        }
    }
}
