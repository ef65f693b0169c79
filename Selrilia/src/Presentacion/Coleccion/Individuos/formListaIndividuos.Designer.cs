namespace Selrilia.Presentacion.Coleccion.Individuos
{
    partial class formListaIndividuos
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gridIndividuos = new System.Windows.Forms.DataGridView();
            this.colIdentificacion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNombreCientifico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRecinto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridIndividuos)).BeginInit();
            this.SuspendLayout();
            // 
            // gridIndividuos
            // 
            this.gridIndividuos.AllowUserToAddRows = false;
            this.gridIndividuos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridIndividuos.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridIndividuos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIdentificacion,
            this.colNombreCientifico,
            this.colRecinto});
            this.gridIndividuos.Location = new System.Drawing.Point(12, 12);
            this.gridIndividuos.MultiSelect = false;
            this.gridIndividuos.Name = "gridIndividuos";
            this.gridIndividuos.ReadOnly = true;
            this.gridIndividuos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridIndividuos.Size = new System.Drawing.Size(520, 300);
            this.gridIndividuos.TabIndex = 0;
            this.gridIndividuos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnAceptar_Click);
            // 
            // colIdentificacion
            // 
            this.colIdentificacion.DataPropertyName = "Identificacion";
            this.colIdentificacion.HeaderText = "Identificación";
            this.colIdentificacion.Name = "colIdentificacion";
            // 
            // colNombreCientifico
            // 
            this.colNombreCientifico.DataPropertyName = "NombreCientifico";
            this.colNombreCientifico.HeaderText = "Especie";
            this.colNombreCientifico.Name = "colNombreCientifico";
            // 
            // colRecinto
            // 
            this.colRecinto.DataPropertyName = "Recinto";
            this.colRecinto.HeaderText = "Recinto";
            this.colRecinto.Name = "colRecinto";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Image = global::Selrilia.Properties.Resources.accept;
            this.btnAceptar.Location = new System.Drawing.Point(332, 322);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(97, 30);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Location = new System.Drawing.Point(435, 322);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(97, 30);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // formListaIndividuos
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(544, 364);
            this.Controls.Add(this.gridIndividuos);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Name = "formListaIndividuos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Individuos";
            this.Load += new System.EventHandler(this.formListaIndividuos_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridIndividuos)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView gridIndividuos;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIdentificacion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNombreCientifico;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRecinto;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
