namespace Selrilia.Presentacion.Comunicacion
{
    partial class formListarComunicados
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formListarComunicados));
            this.gridComuncaciones = new System.Windows.Forms.DataGridView();
            this.Fecha = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tipo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NRegistros = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Observaciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dtInicio = new System.Windows.Forms.DateTimePicker();
            this.dtfin = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbTipoComunicado = new System.Windows.Forms.GroupBox();
            this.chTodos = new System.Windows.Forms.CheckBox();
            this.chBaja = new System.Windows.Forms.CheckBox();
            this.chNacimiento = new System.Windows.Forms.CheckBox();
            this.chAltaExterno = new System.Windows.Forms.CheckBox();
            this.chAnillado = new System.Windows.Forms.CheckBox();
            this.chPuesta = new System.Windows.Forms.CheckBox();
            this.btnBuscar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridComuncaciones)).BeginInit();
            this.gbTipoComunicado.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridComuncaciones
            // 
            this.gridComuncaciones.AllowUserToAddRows = false;
            this.gridComuncaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridComuncaciones.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridComuncaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridComuncaciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Fecha,
            this.Tipo,
            this.NRegistros,
            this.Observaciones});
            this.gridComuncaciones.Location = new System.Drawing.Point(12, 104);
            this.gridComuncaciones.Name = "gridComuncaciones";
            this.gridComuncaciones.ReadOnly = true;
            this.gridComuncaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridComuncaciones.Size = new System.Drawing.Size(961, 319);
            this.gridComuncaciones.TabIndex = 0;
            this.gridComuncaciones.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridComuncaciones_CellContentDoubleClick);
            this.gridComuncaciones.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridComuncaciones_CellDoubleClick);
            // 
            // Fecha
            // 
            this.Fecha.HeaderText = "Fecha";
            this.Fecha.Name = "Fecha";
            this.Fecha.ReadOnly = true;
            // 
            // Tipo
            // 
            this.Tipo.HeaderText = "Tipo";
            this.Tipo.Name = "Tipo";
            this.Tipo.ReadOnly = true;
            // 
            // NRegistros
            // 
            this.NRegistros.HeaderText = "Nº Registros";
            this.NRegistros.Name = "NRegistros";
            this.NRegistros.ReadOnly = true;
            // 
            // Observaciones
            // 
            this.Observaciones.HeaderText = "Observaciones";
            this.Observaciones.Name = "Observaciones";
            this.Observaciones.ReadOnly = true;
            // 
            // dtInicio
            // 
            this.dtInicio.Location = new System.Drawing.Point(55, 34);
            this.dtInicio.Name = "dtInicio";
            this.dtInicio.Size = new System.Drawing.Size(237, 20);
            this.dtInicio.TabIndex = 1;
            // 
            // dtfin
            // 
            this.dtfin.Location = new System.Drawing.Point(55, 66);
            this.dtfin.Name = "dtfin";
            this.dtfin.Size = new System.Drawing.Size(237, 20);
            this.dtfin.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Desde";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Hasta";
            // 
            // gbTipoComunicado
            // 
            this.gbTipoComunicado.Controls.Add(this.chTodos);
            this.gbTipoComunicado.Controls.Add(this.chBaja);
            this.gbTipoComunicado.Controls.Add(this.chNacimiento);
            this.gbTipoComunicado.Controls.Add(this.chAltaExterno);
            this.gbTipoComunicado.Controls.Add(this.chAnillado);
            this.gbTipoComunicado.Controls.Add(this.chPuesta);
            this.gbTipoComunicado.Location = new System.Drawing.Point(400, 12);
            this.gbTipoComunicado.Name = "gbTipoComunicado";
            this.gbTipoComunicado.Size = new System.Drawing.Size(329, 74);
            this.gbTipoComunicado.TabIndex = 5;
            this.gbTipoComunicado.TabStop = false;
            this.gbTipoComunicado.Text = "Tipos comunicado";
            // 
            // chBaja
            // 
            this.chBaja.AutoSize = true;
            this.chBaja.Location = new System.Drawing.Point(234, 47);
            this.chBaja.Name = "chBaja";
            this.chBaja.Size = new System.Drawing.Size(47, 17);
            this.chBaja.TabIndex = 4;
            this.chBaja.Text = "Baja";
            this.chBaja.UseVisualStyleBackColor = true;
            this.chBaja.CheckedChanged += new System.EventHandler(this.chBaja_CheckedChanged);
            // 
            // chNacimiento
            // 
            this.chNacimiento.AutoSize = true;
            this.chNacimiento.Location = new System.Drawing.Point(234, 19);
            this.chNacimiento.Name = "chNacimiento";
            this.chNacimiento.Size = new System.Drawing.Size(79, 17);
            this.chNacimiento.TabIndex = 3;
            this.chNacimiento.Text = "Nacimiento";
            this.chNacimiento.UseVisualStyleBackColor = true;
            this.chNacimiento.CheckedChanged += new System.EventHandler(this.chNacimiento_CheckedChanged);
            // 
            // chAltaExterno
            // 
            this.chAltaExterno.AutoSize = true;
            this.chAltaExterno.Location = new System.Drawing.Point(16, 47);
            this.chAltaExterno.Name = "chAltaExterno";
            this.chAltaExterno.Size = new System.Drawing.Size(83, 17);
            this.chAltaExterno.TabIndex = 2;
            this.chAltaExterno.Text = "Alta Externo";
            this.chAltaExterno.UseVisualStyleBackColor = true;
            this.chAltaExterno.CheckedChanged += new System.EventHandler(this.chAltaExterno_CheckedChanged);
            // 
            // chAnillado
            // 
            this.chAnillado.AutoSize = true;
            this.chAnillado.Location = new System.Drawing.Point(124, 47);
            this.chAnillado.Name = "chAnillado";
            this.chAnillado.Size = new System.Drawing.Size(63, 17);
            this.chAnillado.TabIndex = 1;
            this.chAnillado.Text = "Anillado";
            this.chAnillado.UseVisualStyleBackColor = true;
            this.chAnillado.CheckedChanged += new System.EventHandler(this.chAnillado_CheckedChanged);
            // 
            // chPuesta
            // 
            this.chPuesta.AutoSize = true;
            this.chPuesta.Location = new System.Drawing.Point(124, 19);
            this.chPuesta.Name = "chPuesta";
            this.chPuesta.Size = new System.Drawing.Size(59, 17);
            this.chPuesta.TabIndex = 0;
            this.chPuesta.Text = "Puesta";
            this.chPuesta.UseVisualStyleBackColor = true;
            this.chPuesta.CheckedChanged += new System.EventHandler(this.chPuesta_CheckedChanged);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscar.Image = global::Selrilia.Properties.Resources.search;
            this.btnBuscar.Location = new System.Drawing.Point(890, 18);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(83, 74);
            this.btnBuscar.TabIndex = 6;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // chTodos
            // 
            this.chTodos.AutoSize = true;
            this.chTodos.Location = new System.Drawing.Point(16, 19);
            this.chTodos.Name = "chTodos";
            this.chTodos.Size = new System.Drawing.Size(56, 17);
            this.chTodos.TabIndex = 5;
            this.chTodos.Text = "Todos";
            this.chTodos.UseVisualStyleBackColor = true;
            this.chTodos.CheckedChanged += new System.EventHandler(this.chTodos_CheckedChanged);
            // 
            // formListarComunicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(988, 435);
            this.Controls.Add(this.btnBuscar);
            this.Controls.Add(this.gbTipoComunicado);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dtfin);
            this.Controls.Add(this.dtInicio);
            this.Controls.Add(this.gridComuncaciones);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "formListarComunicados";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Listar Comunicados";
            this.Load += new System.EventHandler(this.formListarComunicados_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridComuncaciones)).EndInit();
            this.gbTipoComunicado.ResumeLayout(false);
            this.gbTipoComunicado.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView gridComuncaciones;
        private System.Windows.Forms.DateTimePicker dtInicio;
        private System.Windows.Forms.DateTimePicker dtfin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbTipoComunicado;
        private System.Windows.Forms.CheckBox chBaja;
        private System.Windows.Forms.CheckBox chNacimiento;
        private System.Windows.Forms.CheckBox chAltaExterno;
        private System.Windows.Forms.CheckBox chAnillado;
        private System.Windows.Forms.CheckBox chPuesta;
        private System.Windows.Forms.Button btnBuscar;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fecha;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tipo;
        private System.Windows.Forms.DataGridViewTextBoxColumn NRegistros;
        private System.Windows.Forms.DataGridViewTextBoxColumn Observaciones;
        private System.Windows.Forms.CheckBox chTodos;
    }
}
