namespace Selrilia.Presentacion.Comunicacion
{
    partial class formComunicacionIndividuos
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

        private void InitializeComponent()
        {
            this.gridIndividuos = new System.Windows.Forms.DataGridView();
            this.lblObservaciones = new System.Windows.Forms.Label();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnRemitir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridIndividuos)).BeginInit();
            this.SuspendLayout();
            // 
            // gridIndividuos
            // 
            this.gridIndividuos.AllowUserToAddRows = false;
            this.gridIndividuos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridIndividuos.Location = new System.Drawing.Point(12, 60);
            this.gridIndividuos.Name = "gridIndividuos";
            this.gridIndividuos.ReadOnly = true;
            this.gridIndividuos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridIndividuos.Size = new System.Drawing.Size(760, 330);
            this.gridIndividuos.TabIndex = 0;
            // 
            // lblObservaciones
            // 
            this.lblObservaciones.Location = new System.Drawing.Point(12, 12);
            this.lblObservaciones.Name = "lblObservaciones";
            this.lblObservaciones.Size = new System.Drawing.Size(620, 40);
            this.lblObservaciones.TabIndex = 1;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.Location = new System.Drawing.Point(652, 12);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(120, 40);
            this.btnImprimir.TabIndex = 2;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnRemitir
            // 
            this.btnRemitir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemitir.Location = new System.Drawing.Point(652, 12);
            this.btnRemitir.Name = "btnRemitir";
            this.btnRemitir.Size = new System.Drawing.Size(120, 40);
            this.btnRemitir.TabIndex = 3;
            this.btnRemitir.Text = "Remitir";
            this.btnRemitir.UseVisualStyleBackColor = true;
            this.btnRemitir.Visible = false;
            this.btnRemitir.Click += new System.EventHandler(this.btnRemitir_Click);
            // 
            // formComunicacionIndividuos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 402);
            this.Controls.Add(this.btnRemitir);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.lblObservaciones);
            this.Controls.Add(this.gridIndividuos);
            this.Name = "formComunicacionIndividuos";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comunicado";
            ((System.ComponentModel.ISupportInitialize)(this.gridIndividuos)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridIndividuos;
        private System.Windows.Forms.Label lblObservaciones;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnRemitir;
    }
}
