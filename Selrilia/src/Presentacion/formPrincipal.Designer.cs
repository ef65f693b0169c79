namespace Selrilia.Presentacion
{
    partial class formPrincipal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.menuPrincipal = new System.Windows.Forms.MenuStrip();
            this.mnuColeccion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuComunicados = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEstadisticas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUtilidades = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInformes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPrincipal = new System.Windows.Forms.ToolStrip();
            this.toolNuevo = new System.Windows.Forms.ToolStripButton();
            this.toolEditar = new System.Windows.Forms.ToolStripButton();
            this.toolBorrar = new System.Windows.Forms.ToolStripButton();
            this.toolGuardar = new System.Windows.Forms.ToolStripButton();
            this.toolImprimir = new System.Windows.Forms.ToolStripButton();
            this.menuPrincipal.SuspendLayout();
            this.toolPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuPrincipal
            // 
            this.menuPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuColeccion,
            this.mnuComunicados,
            this.mnuEstadisticas,
            this.mnuUtilidades,
            this.mnuInformes});
            this.menuPrincipal.Location = new System.Drawing.Point(0, 0);
            this.menuPrincipal.Name = "menuPrincipal";
            this.menuPrincipal.Size = new System.Drawing.Size(1024, 24);
            this.menuPrincipal.TabIndex = 0;
            // 
            // mnuColeccion
            // 
            this.mnuColeccion.Name = "mnuColeccion";
            this.mnuColeccion.Text = "&Colección";
            // 
            // mnuComunicados
            // 
            this.mnuComunicados.Name = "mnuComunicados";
            this.mnuComunicados.Text = "Co&municados";
            // 
            // mnuEstadisticas
            // 
            this.mnuEstadisticas.Name = "mnuEstadisticas";
            this.mnuEstadisticas.Text = "&Estadísticas";
            // 
            // mnuUtilidades
            // 
            this.mnuUtilidades.Name = "mnuUtilidades";
            this.mnuUtilidades.Text = "&Utilidades";
            // 
            // mnuInformes
            // 
            this.mnuInformes.Name = "mnuInformes";
            this.mnuInformes.Text = "&Informes";
            // 
            // toolPrincipal
            // 
            this.toolPrincipal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNuevo,
            this.toolEditar,
            this.toolBorrar,
            this.toolGuardar,
            this.toolImprimir});
            this.toolPrincipal.Location = new System.Drawing.Point(0, 24);
            this.toolPrincipal.Name = "toolPrincipal";
            this.toolPrincipal.Size = new System.Drawing.Size(1024, 25);
            this.toolPrincipal.TabIndex = 1;
            // 
            // toolNuevo
            // 
            this.toolNuevo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolNuevo.Enabled = false;
            this.toolNuevo.Name = "toolNuevo";
            this.toolNuevo.Text = "Nuevo";
            this.toolNuevo.Click += new System.EventHandler(this.toolPrincipal_Click);
            // 
            // toolEditar
            // 
            this.toolEditar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolEditar.Enabled = false;
            this.toolEditar.Name = "toolEditar";
            this.toolEditar.Text = "Editar";
            this.toolEditar.Click += new System.EventHandler(this.toolPrincipal_Click);
            // 
            // toolBorrar
            // 
            this.toolBorrar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBorrar.Enabled = false;
            this.toolBorrar.Name = "toolBorrar";
            this.toolBorrar.Text = "Borrar";
            this.toolBorrar.Click += new System.EventHandler(this.toolPrincipal_Click);
            // 
            // toolGuardar
            // 
            this.toolGuardar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolGuardar.Enabled = false;
            this.toolGuardar.Name = "toolGuardar";
            this.toolGuardar.Text = "Guardar";
            this.toolGuardar.Click += new System.EventHandler(this.toolPrincipal_Click);
            // 
            // toolImprimir
            // 
            this.toolImprimir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolImprimir.Enabled = false;
            this.toolImprimir.Name = "toolImprimir";
            this.toolImprimir.Text = "Imprimir";
            this.toolImprimir.Click += new System.EventHandler(this.toolPrincipal_Click);
            // 
            // formPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.toolPrincipal);
            this.Controls.Add(this.menuPrincipal);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuPrincipal;
            this.Name = "formPrincipal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MdiChildActivate += new System.EventHandler(this.formPrincipal_MdiChildActivate);
            this.menuPrincipal.ResumeLayout(false);
            this.menuPrincipal.PerformLayout();
            this.toolPrincipal.ResumeLayout(false);
            this.toolPrincipal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuPrincipal;
        private System.Windows.Forms.ToolStripMenuItem mnuColeccion;
        private System.Windows.Forms.ToolStripMenuItem mnuComunicados;
        private System.Windows.Forms.ToolStripMenuItem mnuEstadisticas;
        private System.Windows.Forms.ToolStripMenuItem mnuUtilidades;
        private System.Windows.Forms.ToolStripMenuItem mnuInformes;
        private System.Windows.Forms.ToolStrip toolPrincipal;
        private System.Windows.Forms.ToolStripButton toolNuevo;
        private System.Windows.Forms.ToolStripButton toolEditar;
        private System.Windows.Forms.ToolStripButton toolBorrar;
        private System.Windows.Forms.ToolStripButton toolGuardar;
        private System.Windows.Forms.ToolStripButton toolImprimir;
    }
}
