using Selrilia.Clases;
using Selrilia.Clases.Filtros;
using Selrilia.Negocio;
using System;
using System.Collections.Generic;

namespace Selrilia.Presentacion.Coleccion.Huevos
{
    partial class formPuesta
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formPuesta));
            this.btnBuscaMadre = new System.Windows.Forms.Button();
            this.label38 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.btnBuscaAviario = new System.Windows.Forms.Button();
            this.txbAviario = new System.Windows.Forms.TextBox();
            this.lblRecinto = new System.Windows.Forms.Label();
            this.btnEspecie = new System.Windows.Forms.Button();
            this.txbEspecie = new System.Windows.Forms.TextBox();
            this.btnAddHuevo = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.btnBuscaPadre = new System.Windows.Forms.Button();
            this.txbObserbaciones = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.lblGenero = new System.Windows.Forms.Label();
            this.btnConfig = new System.Windows.Forms.Button();
            this.cmbMadre = new System.Windows.Forms.ComboBox();
            this.cmbPadres = new System.Windows.Forms.ComboBox();
            this.cmbGenero = new System.Windows.Forms.ComboBox();
            this.gbDatosPuesta = new System.Windows.Forms.GroupBox();
            this.chHibrido = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbSubEspecies = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbEspecies = new System.Windows.Forms.ComboBox();
            this.gridPadres = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridMadres = new System.Windows.Forms.DataGridView();
            this.colAnilla = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txbMadre = new System.Windows.Forms.TextBox();
            this.txbPadre = new System.Windows.Forms.TextBox();
            this.gbListado = new System.Windows.Forms.GroupBox();
            this.gridHuevos = new System.Windows.Forms.DataGridView();
            this.colGenero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEspecie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSubEspecie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFechaPuesta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFechaIncubacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIncubadora = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodriza = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbDatosPuesta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPadres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMadres)).BeginInit();
            this.gbListado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridHuevos)).BeginInit();
            this.SuspendLayout();
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(17, 94);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(47, 17);
            this.label38.TabIndex = 149;
            this.label38.Text = "Madre";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(671, 94);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(42, 17);
            this.label36.TabIndex = 152;
            this.label36.Text = "Padre";
            // 
            // txbAviario
            // 
            this.txbAviario.Location = new System.Drawing.Point(91, 26);
            this.txbAviario.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txbAviario.Name = "txbAviario";
            this.txbAviario.ReadOnly = true;
            this.txbAviario.Size = new System.Drawing.Size(350, 25);
            this.txbAviario.TabIndex = 154;
            // 
            // lblRecinto
            // 
            this.lblRecinto.AutoSize = true;
            this.lblRecinto.Location = new System.Drawing.Point(16, 29);
            this.lblRecinto.Name = "lblRecinto";
            this.lblRecinto.Size = new System.Drawing.Size(51, 17);
            this.lblRecinto.TabIndex = 155;
            this.lblRecinto.Text = "Recinto";
            // 
            // txbEspecie
            // 
            this.txbEspecie.Location = new System.Drawing.Point(740, 22);
            this.txbEspecie.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txbEspecie.Name = "txbEspecie";
            this.txbEspecie.ReadOnly = true;
            this.txbEspecie.Size = new System.Drawing.Size(325, 25);
            this.txbEspecie.TabIndex = 157;
            this.txbEspecie.Visible = false;
            // 
            // txbObserbaciones
            // 
            this.txbObserbaciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbObserbaciones.Location = new System.Drawing.Point(350, 188);
            this.txbObserbaciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txbObserbaciones.Multiline = true;
            this.txbObserbaciones.Name = "txbObserbaciones";
            this.txbObserbaciones.Size = new System.Drawing.Size(399, 56);
            this.txbObserbaciones.TabIndex = 164;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(250, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 17);
            this.label1.TabIndex = 165;
            this.label1.Text = "Observaciones";
            // 
            // lblGenero
            // 
            this.lblGenero.AutoSize = true;
            this.lblGenero.Location = new System.Drawing.Point(662, 27);
            this.lblGenero.Name = "lblGenero";
            this.lblGenero.Size = new System.Drawing.Size(51, 17);
            this.lblGenero.TabIndex = 158;
            this.lblGenero.Text = "Genero";
            // 
            // btnConfig
            // 
            this.btnConfig.Image = global::Selrilia.Properties.Resources.tools;
            this.btnConfig.Location = new System.Drawing.Point(19, 185);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(158, 50);
            this.btnConfig.TabIndex = 170;
            this.btnConfig.Text = "Configuración";
            this.btnConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardar.Image = global::Selrilia.Properties.Resources.save;
            this.btnGuardar.Location = new System.Drawing.Point(883, 519);
            this.btnGuardar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(136, 50);
            this.btnGuardar.TabIndex = 169;
            this.btnGuardar.Text = "Guardar";
            this.btnGuardar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnEliminar.Location = new System.Drawing.Point(798, 185);
            this.btnEliminar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(158, 50);
            this.btnEliminar.TabIndex = 168;
            this.btnEliminar.Text = "Eliminar";
            this.btnEliminar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Location = new System.Drawing.Point(1025, 519);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(136, 50);
            this.btnCancelar.TabIndex = 163;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAddHuevo
            // 
            this.btnAddHuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddHuevo.Image = global::Selrilia.Properties.Resources.add;
            this.btnAddHuevo.Location = new System.Drawing.Point(983, 185);
            this.btnAddHuevo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddHuevo.Name = "btnAddHuevo";
            this.btnAddHuevo.Size = new System.Drawing.Size(158, 50);
            this.btnAddHuevo.TabIndex = 161;
            this.btnAddHuevo.Text = "Generar Huevos";
            this.btnAddHuevo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddHuevo.UseVisualStyleBackColor = true;
            this.btnAddHuevo.Click += new System.EventHandler(this.btnAddHuevo_Click);
            // 
            // btnEspecie
            // 
            this.btnEspecie.Image = global::Selrilia.Properties.Resources.search16x16;
            this.btnEspecie.Location = new System.Drawing.Point(1107, 18);
            this.btnEspecie.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnEspecie.Name = "btnEspecie";
            this.btnEspecie.Size = new System.Drawing.Size(34, 30);
            this.btnEspecie.TabIndex = 159;
            this.btnEspecie.UseVisualStyleBackColor = true;
            this.btnEspecie.Click += new System.EventHandler(this.btnEspecie_Click);
            // 
            // btnBuscaAviario
            // 
            this.btnBuscaAviario.Image = global::Selrilia.Properties.Resources.search16x16;
            this.btnBuscaAviario.Location = new System.Drawing.Point(447, 25);
            this.btnBuscaAviario.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBuscaAviario.Name = "btnBuscaAviario";
            this.btnBuscaAviario.Size = new System.Drawing.Size(34, 30);
            this.btnBuscaAviario.TabIndex = 156;
            this.btnBuscaAviario.UseVisualStyleBackColor = true;
            this.btnBuscaAviario.Click += new System.EventHandler(this.btnBuscaAviario_Click);
            // 
            // btnBuscaPadre
            // 
            this.btnBuscaPadre.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBuscaPadre.Image = global::Selrilia.Properties.Resources.search16x16;
            this.btnBuscaPadre.Location = new System.Drawing.Point(1107, 84);
            this.btnBuscaPadre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBuscaPadre.Name = "btnBuscaPadre";
            this.btnBuscaPadre.Size = new System.Drawing.Size(34, 30);
            this.btnBuscaPadre.TabIndex = 153;
            this.btnBuscaPadre.UseVisualStyleBackColor = true;
            this.btnBuscaPadre.Visible = false;
            this.btnBuscaPadre.Click += new System.EventHandler(this.btnBuscaPadre_Click);
            // 
            // btnBuscaMadre
            // 
            this.btnBuscaMadre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscaMadre.Image = global::Selrilia.Properties.Resources.search16x16;
            this.btnBuscaMadre.Location = new System.Drawing.Point(447, 88);
            this.btnBuscaMadre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnBuscaMadre.Name = "btnBuscaMadre";
            this.btnBuscaMadre.Size = new System.Drawing.Size(34, 30);
            this.btnBuscaMadre.TabIndex = 150;
            this.btnBuscaMadre.UseVisualStyleBackColor = true;
            this.btnBuscaMadre.Visible = false;
            this.btnBuscaMadre.Click += new System.EventHandler(this.btnBuscaMadre_Click);
            // 
            // cmbMadre
            // 
            this.cmbMadre.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMadre.FormattingEnabled = true;
            this.cmbMadre.Location = new System.Drawing.Point(91, 89);
            this.cmbMadre.Name = "cmbMadre";
            this.cmbMadre.Size = new System.Drawing.Size(350, 25);
            this.cmbMadre.TabIndex = 171;
            this.cmbMadre.SelectedIndexChanged += new System.EventHandler(this.cmbMadre_SelectedIndexChanged);
            // 
            // cmbPadres
            // 
            this.cmbPadres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPadres.FormattingEnabled = true;
            this.cmbPadres.Location = new System.Drawing.Point(740, 89);
            this.cmbPadres.Name = "cmbPadres";
            this.cmbPadres.Size = new System.Drawing.Size(325, 25);
            this.cmbPadres.TabIndex = 172;
            // 
            // cmbGenero
            // 
            this.cmbGenero.DisplayMember = "Texto";
            this.cmbGenero.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGenero.FormattingEnabled = true;
            this.cmbGenero.Location = new System.Drawing.Point(740, 22);
            this.cmbGenero.Name = "cmbGenero";
            this.cmbGenero.Size = new System.Drawing.Size(350, 25);
            this.cmbGenero.TabIndex = 173;
            this.cmbGenero.ValueMember = "ID";
            this.cmbGenero.SelectedIndexChanged += new System.EventHandler(this.cmbGenero_SelectedIndexChanged);
            // 
            // gbDatosPuesta
            // 
            this.gbDatosPuesta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDatosPuesta.AutoSize = true;
            this.gbDatosPuesta.Controls.Add(this.chHibrido);
            this.gbDatosPuesta.Controls.Add(this.label3);
            this.gbDatosPuesta.Controls.Add(this.cmbSubEspecies);
            this.gbDatosPuesta.Controls.Add(this.label2);
            this.gbDatosPuesta.Controls.Add(this.cmbEspecies);
            this.gbDatosPuesta.Controls.Add(this.gridPadres);
            this.gbDatosPuesta.Controls.Add(this.gridMadres);
            this.gbDatosPuesta.Controls.Add(this.txbMadre);
            this.gbDatosPuesta.Controls.Add(this.cmbGenero);
            this.gbDatosPuesta.Controls.Add(this.label38);
            this.gbDatosPuesta.Controls.Add(this.cmbPadres);
            this.gbDatosPuesta.Controls.Add(this.btnBuscaMadre);
            this.gbDatosPuesta.Controls.Add(this.cmbMadre);
            this.gbDatosPuesta.Controls.Add(this.label36);
            this.gbDatosPuesta.Controls.Add(this.btnConfig);
            this.gbDatosPuesta.Controls.Add(this.txbPadre);
            this.gbDatosPuesta.Controls.Add(this.btnBuscaPadre);
            this.gbDatosPuesta.Controls.Add(this.btnEliminar);
            this.gbDatosPuesta.Controls.Add(this.lblRecinto);
            this.gbDatosPuesta.Controls.Add(this.txbObserbaciones);
            this.gbDatosPuesta.Controls.Add(this.txbAviario);
            this.gbDatosPuesta.Controls.Add(this.label1);
            this.gbDatosPuesta.Controls.Add(this.btnBuscaAviario);
            this.gbDatosPuesta.Controls.Add(this.lblGenero);
            this.gbDatosPuesta.Controls.Add(this.btnAddHuevo);
            this.gbDatosPuesta.Controls.Add(this.txbEspecie);
            this.gbDatosPuesta.Controls.Add(this.btnEspecie);
            this.gbDatosPuesta.Location = new System.Drawing.Point(12, 9);
            this.gbDatosPuesta.Name = "gbDatosPuesta";
            this.gbDatosPuesta.Size = new System.Drawing.Size(1154, 260);
            this.gbDatosPuesta.TabIndex = 174;
            this.gbDatosPuesta.TabStop = false;
            this.gbDatosPuesta.Text = "Datos";
            // 
            // chHibrido
            // 
            this.chHibrido.AutoSize = true;
            this.chHibrido.Location = new System.Drawing.Point(458, 60);
            this.chHibrido.Name = "chHibrido";
            this.chHibrido.Size = new System.Drawing.Size(71, 21);
            this.chHibrido.TabIndex = 181;
            this.chHibrido.Text = "Hibrido";
            this.chHibrido.UseVisualStyleBackColor = true;
            this.chHibrido.CheckedChanged += new System.EventHandler(this.chHibrido_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(639, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 17);
            this.label3.TabIndex = 180;
            this.label3.Text = "Subespecie";
            // 
            // cmbSubEspecies
            // 
            this.cmbSubEspecies.DisplayMember = "Texto";
            this.cmbSubEspecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubEspecies.FormattingEnabled = true;
            this.cmbSubEspecies.Location = new System.Drawing.Point(740, 55);
            this.cmbSubEspecies.Name = "cmbSubEspecies";
            this.cmbSubEspecies.Size = new System.Drawing.Size(350, 25);
            this.cmbSubEspecies.TabIndex = 179;
            this.cmbSubEspecies.ValueMember = "ID";
            this.cmbSubEspecies.SelectedIndexChanged += new System.EventHandler(this.cmbSubEspecies_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 17);
            this.label2.TabIndex = 178;
            this.label2.Text = "Especie";
            // 
            // cmbEspecies
            // 
            this.cmbEspecies.DisplayMember = "Nombre";
            this.cmbEspecies.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEspecies.FormattingEnabled = true;
            this.cmbEspecies.Location = new System.Drawing.Point(91, 57);
            this.cmbEspecies.Name = "cmbEspecies";
            this.cmbEspecies.Size = new System.Drawing.Size(350, 25);
            this.cmbEspecies.TabIndex = 177;
            this.cmbEspecies.ValueMember = "ID";
            this.cmbEspecies.SelectedIndexChanged += new System.EventHandler(this.cmbEspecies_SelectedIndexChanged);
            // 
            // gridPadres
            // 
            this.gridPadres.AllowUserToAddRows = false;
            this.gridPadres.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPadres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPadres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.gridPadres.Location = new System.Drawing.Point(740, 86);
            this.gridPadres.Name = "gridPadres";
            this.gridPadres.ReadOnly = true;
            this.gridPadres.Size = new System.Drawing.Size(350, 93);
            this.gridPadres.TabIndex = 176;
            this.gridPadres.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Anilla";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // gridMadres
            // 
            this.gridMadres.AllowUserToAddRows = false;
            this.gridMadres.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridMadres.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMadres.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAnilla});
            this.gridMadres.Location = new System.Drawing.Point(91, 88);
            this.gridMadres.Name = "gridMadres";
            this.gridMadres.ReadOnly = true;
            this.gridMadres.Size = new System.Drawing.Size(350, 93);
            this.gridMadres.TabIndex = 175;
            this.gridMadres.Visible = false;
            // 
            // colAnilla
            // 
            this.colAnilla.HeaderText = "Anilla";
            this.colAnilla.Name = "colAnilla";
            this.colAnilla.ReadOnly = true;
            // 
            // txbMadre
            // 
            this.txbMadre.Location = new System.Drawing.Point(91, 91);
            this.txbMadre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txbMadre.Name = "txbMadre";
            this.txbMadre.ReadOnly = true;
            this.txbMadre.Size = new System.Drawing.Size(350, 25);
            this.txbMadre.TabIndex = 174;
            this.txbMadre.Visible = false;
            // 
            // txbPadre
            // 
            this.txbPadre.Location = new System.Drawing.Point(740, 87);
            this.txbPadre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txbPadre.Name = "txbPadre";
            this.txbPadre.ReadOnly = true;
            this.txbPadre.Size = new System.Drawing.Size(323, 25);
            this.txbPadre.TabIndex = 151;
            this.txbPadre.Visible = false;
            // 
            // gbListado
            // 
            this.gbListado.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbListado.AutoSize = true;
            this.gbListado.Controls.Add(this.gridHuevos);
            this.gbListado.Location = new System.Drawing.Point(12, 257);
            this.gbListado.Name = "gbListado";
            this.gbListado.Size = new System.Drawing.Size(1154, 255);
            this.gbListado.TabIndex = 175;
            this.gbListado.TabStop = false;
            this.gbListado.Text = "Listado";
            // 
            // gridHuevos
            // 
            this.gridHuevos.AllowUserToAddRows = false;
            this.gridHuevos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridHuevos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridHuevos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridHuevos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGenero,
            this.colEspecie,
            this.colSubEspecie,
            this.colFechaPuesta,
            this.colFechaIncubacion,
            this.colIncubadora,
            this.nodriza});
            this.gridHuevos.Location = new System.Drawing.Point(19, 25);
            this.gridHuevos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridHuevos.Name = "gridHuevos";
            this.gridHuevos.ReadOnly = true;
            this.gridHuevos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridHuevos.Size = new System.Drawing.Size(1122, 223);
            this.gridHuevos.TabIndex = 160;
            this.gridHuevos.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHuevos_CellClick);
            this.gridHuevos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridHuevos_CellDoubleClick);
            // 
            // colGenero
            // 
            this.colGenero.DataPropertyName = "Genero";
            this.colGenero.FillWeight = 80F;
            this.colGenero.HeaderText = "Genero";
            this.colGenero.Name = "colGenero";
            this.colGenero.ReadOnly = true;
            // 
            // colEspecie
            // 
            this.colEspecie.DataPropertyName = "Especie";
            this.colEspecie.FillWeight = 80F;
            this.colEspecie.HeaderText = "Especie";
            this.colEspecie.Name = "colEspecie";
            this.colEspecie.ReadOnly = true;
            // 
            // colSubEspecie
            // 
            this.colSubEspecie.DataPropertyName = "Subespecie";
            this.colSubEspecie.FillWeight = 80F;
            this.colSubEspecie.HeaderText = "SubEspecie";
            this.colSubEspecie.Name = "colSubEspecie";
            this.colSubEspecie.ReadOnly = true;
            // 
            // colFechaPuesta
            // 
            this.colFechaPuesta.DataPropertyName = "FechaPuesta";
            this.colFechaPuesta.FillWeight = 60F;
            this.colFechaPuesta.HeaderText = "Fecha Puesta";
            this.colFechaPuesta.Name = "colFechaPuesta";
            this.colFechaPuesta.ReadOnly = true;
            // 
            // colFechaIncubacion
            // 
            this.colFechaIncubacion.DataPropertyName = "FechaIncubacion";
            this.colFechaIncubacion.FillWeight = 80F;
            this.colFechaIncubacion.HeaderText = "Fecha Incubacion";
            this.colFechaIncubacion.Name = "colFechaIncubacion";
            this.colFechaIncubacion.ReadOnly = true;
            // 
            // colIncubadora
            // 
            this.colIncubadora.DataPropertyName = "NombreIncubadora";
            this.colIncubadora.HeaderText = "Incubadora";
            this.colIncubadora.Name = "colIncubadora";
            this.colIncubadora.ReadOnly = true;
            // 
            // nodriza
            // 
            this.nodriza.DataPropertyName = "AnillaNodriza";
            this.nodriza.HeaderText = "Nodriza";
            this.nodriza.Name = "nodriza";
            this.nodriza.ReadOnly = true;
            // 
            // formPuesta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1178, 578);
            this.Controls.Add(this.gbListado);
            this.Controls.Add(this.gbDatosPuesta);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.btnCancelar);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "formPuesta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Puesta Huevos";
            this.Load += new System.EventHandler(this.formPuesta_Load);
            this.gbDatosPuesta.ResumeLayout(false);
            this.gbDatosPuesta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPadres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMadres)).EndInit();
            this.gbListado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridHuevos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip menu;
        private System.Windows.Forms.Button btnBuscaMadre;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Button btnBuscaAviario;
        private System.Windows.Forms.TextBox txbAviario;
        private System.Windows.Forms.Label lblRecinto;
        private System.Windows.Forms.Button btnEspecie;
        private System.Windows.Forms.TextBox txbEspecie;
        private System.Windows.Forms.Button btnAddHuevo;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Button btnBuscaPadre;
        private System.Windows.Forms.TextBox txbObserbaciones;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.Label lblGenero;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.ComboBox cmbMadre;
        private System.Windows.Forms.ComboBox cmbPadres;
        private System.Windows.Forms.ComboBox cmbGenero;
        private System.Windows.Forms.GroupBox gbDatosPuesta;
        private System.Windows.Forms.GroupBox gbListado;
        private System.Windows.Forms.DataGridView gridHuevos;
        private System.Windows.Forms.DataGridView gridPadres;
        private System.Windows.Forms.DataGridView gridMadres;
        private System.Windows.Forms.TextBox txbMadre;
        private System.Windows.Forms.TextBox txbPadre;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAnilla;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbSubEspecies;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbEspecies;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGenero;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEspecie;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSubEspecie;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFechaPuesta;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFechaIncubacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIncubadora;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodriza;
        private System.Windows.Forms.CheckBox chHibrido;
    }
}
