namespace Selrilia.Presentacion.Estadisticas
{
    partial class EstadisticasEspecies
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EstadisticasEspecies));
            this.btnGrafica = new System.Windows.Forms.Button();
            this.morrisGraf = new WMGrafica.WinMorrisGrafica();
            this.cmbTipoGrafica = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnGrafica
            // 
            this.btnGrafica.Location = new System.Drawing.Point(672, 38);
            this.btnGrafica.Name = "btnGrafica";
            this.btnGrafica.Size = new System.Drawing.Size(121, 34);
            this.btnGrafica.TabIndex = 1;
            this.btnGrafica.Text = "Generar ";
            this.btnGrafica.UseVisualStyleBackColor = true;
            this.btnGrafica.Click += new System.EventHandler(this.btnGrafica_Click);
            // 
            // morrisGraf
            // 
            this.morrisGraf.EstiloFecha = default(WMGrafica.WinMorrisGrafica.TipoFecha);
            this.morrisGraf.listaNombreValoresEjey = null;
            this.morrisGraf.Location = new System.Drawing.Point(12, 78);
            this.morrisGraf.ModificadorDonut = default(WMGrafica.WinMorrisGrafica.Modificador);
            this.morrisGraf.Name = "morrisGraf";
            this.morrisGraf.Size = new System.Drawing.Size(780, 378);
            this.morrisGraf.TabIndex = 2;
            this.morrisGraf.tipoGrafica = default(WMGrafica.WinMorrisGrafica.TiposGrafica);
            this.morrisGraf.Valores = null;
            this.morrisGraf.ValoresDonut = null;
            // 
            // cmbTipoGrafica
            // 
            this.cmbTipoGrafica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoGrafica.FormattingEnabled = true;
            this.cmbTipoGrafica.Location = new System.Drawing.Point(83, 38);
            this.cmbTipoGrafica.Name = "cmbTipoGrafica";
            this.cmbTipoGrafica.Size = new System.Drawing.Size(262, 21);
            this.cmbTipoGrafica.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Tipo Grafica";
            // 
            // EstadisticasEspecies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(805, 468);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbTipoGrafica);
            this.Controls.Add(this.morrisGraf);
            this.Controls.Add(this.btnGrafica);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EstadisticasEspecies";
            this.Text = "EstadisticasEspecies";
            this.Load += new System.EventHandler(this.EstadisticasEspecies_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnGrafica;
        private WMGrafica.WinMorrisGrafica morrisGraf;
        private System.Windows.Forms.ComboBox cmbTipoGrafica;
        private System.Windows.Forms.Label label1;
    }
}
