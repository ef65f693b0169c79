namespace Selrilia.Presentacion.Utilidades
{
    partial class formImportarPlantel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formImportarPlantel));
            this.btnBusarDoc = new System.Windows.Forms.Button();
            this.btnImportar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.txbArchivo = new System.Windows.Forms.TextBox();
            this.OpfDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.progresBar = new System.Windows.Forms.ProgressBar();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBusarDoc
            // 
            this.btnBusarDoc.Image = global::Selrilia.Properties.Resources.open_folder_full_24x24;
            this.btnBusarDoc.Location = new System.Drawing.Point(377, 75);
            this.btnBusarDoc.Name = "btnBusarDoc";
            this.btnBusarDoc.Size = new System.Drawing.Size(37, 30);
            this.btnBusarDoc.TabIndex = 0;
            this.btnBusarDoc.UseVisualStyleBackColor = true;
            this.btnBusarDoc.Click += new System.EventHandler(this.btnBusarDoc_Click);
            // 
            // btnImportar
            // 
            this.btnImportar.Image = global::Selrilia.Properties.Resources.next;
            this.btnImportar.Location = new System.Drawing.Point(299, 132);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(115, 50);
            this.btnImportar.TabIndex = 1;
            this.btnImportar.Text = "Importar";
            this.btnImportar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Location = new System.Drawing.Point(156, 132);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(115, 50);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // txbArchivo
            // 
            this.txbArchivo.Location = new System.Drawing.Point(29, 79);
            this.txbArchivo.Name = "txbArchivo";
            this.txbArchivo.Size = new System.Drawing.Size(342, 25);
            this.txbArchivo.TabIndex = 3;
            // 
            // OpfDialog
            // 
            this.OpfDialog.FileName = "openFileDialog1";
            // 
            // progresBar
            // 
            this.progresBar.Location = new System.Drawing.Point(29, 16);
            this.progresBar.Name = "progresBar";
            this.progresBar.Size = new System.Drawing.Size(385, 18);
            this.progresBar.TabIndex = 4;
            this.progresBar.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblInfo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInfo.Location = new System.Drawing.Point(51, 44);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(364, 30);
            this.lblInfo.TabIndex = 64;
            this.lblInfo.Text = "Para importar un plantel no puede tener el excel abierto";
            // 
            // pbInfo
            // 
            this.pbInfo.Image = global::Selrilia.Properties.Resources.info16x16;
            this.pbInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbInfo.Location = new System.Drawing.Point(29, 44);
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.Size = new System.Drawing.Size(16, 16);
            this.pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbInfo.TabIndex = 63;
            this.pbInfo.TabStop = false;
            // 
            // formImportarPlantel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(443, 203);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.progresBar);
            this.Controls.Add(this.txbArchivo);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.btnBusarDoc);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formImportarPlantel";
            this.Text = "Importar Plantel";
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnBusarDoc;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.TextBox txbArchivo;
        private System.Windows.Forms.OpenFileDialog OpfDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ProgressBar progresBar;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.PictureBox pbInfo;
    }
}
