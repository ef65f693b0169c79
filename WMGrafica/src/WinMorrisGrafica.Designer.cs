namespace WMGrafica
{
    partial class WinMorrisGrafica
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.navegador = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // navegador
            // 
            this.navegador.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navegador.IsWebBrowserContextMenuEnabled = false;
            this.navegador.Location = new System.Drawing.Point(0, 0);
            this.navegador.Name = "navegador";
            this.navegador.ScrollBarsEnabled = false;
            this.navegador.Size = new System.Drawing.Size(800, 431);
            this.navegador.TabIndex = 0;
            this.navegador.WebBrowserShortcutsEnabled = false;
            this.navegador.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.navegador_DocumentCompleted);
            // 
            // WinMorrisGrafica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navegador);
            this.Name = "WinMorrisGrafica";
            this.Size = new System.Drawing.Size(800, 431);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser navegador;
    }
}
