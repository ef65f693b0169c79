namespace Selrilia.Presentacion.Coleccion.Especies
{
    partial class formEspecie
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formEspecie));
            this.label6 = new System.Windows.Forms.Label();
            this.txbTiempoIncubacion = new System.Windows.Forms.TextBox();
            this.txbNDiasAnillado = new System.Windows.Forms.TextBox();
            this.txbObsevaciones = new System.Windows.Forms.TextBox();
            this.txbDiametroAnilla = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txbOtraProteccion = new System.Windows.Forms.TextBox();
            this.chOtraProteccion = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbAnexUE = new System.Windows.Forms.ComboBox();
            this.chVii = new System.Windows.Forms.CheckBox();
            this.chUe = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cmbApenCites = new System.Windows.Forms.ComboBox();
            this.chApenCite = new System.Windows.Forms.CheckBox();
            this.lblTiempo = new System.Windows.Forms.Label();
            this.lblDias = new System.Windows.Forms.Label();
            this.lblDiametro = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.epErrores = new System.Windows.Forms.ErrorProvider(this.components);
            this.chReportaAnillado = new System.Windows.Forms.CheckBox();
            this.chReportaBaja = new System.Windows.Forms.CheckBox();
            this.chReportarPuesta = new System.Windows.Forms.CheckBox();
            this.chReportarNacimiento = new System.Windows.Forms.CheckBox();
            this.gbReportar = new System.Windows.Forms.GroupBox();
            this.chRemiteCesion = new System.Windows.Forms.CheckBox();
            this.chReportaAltaExterno = new System.Windows.Forms.CheckBox();
            this.chPoligama = new System.Windows.Forms.CheckBox();
            this.chGregaria = new System.Windows.Forms.CheckBox();
            this.btnGuardar = new System.Windows.Forms.Button();
            this.chAutoctona = new System.Windows.Forms.CheckBox();
            this.gbTipoAve = new System.Windows.Forms.GroupBox();
            this.chTodos = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txbDAnillaHembra = new System.Windows.Forms.TextBox();
            this.lblDiametroHembra = new System.Windows.Forms.Label();
            this.txbNombre = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txbGenero = new System.Windows.Forms.TextBox();
            this.btnBuscaGenero = new System.Windows.Forms.Button();
            this.lbNombre = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epErrores)).BeginInit();
            this.gbReportar.SuspendLayout();
            this.gbTipoAve.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txbTiempoIncubacion
            // 
            resources.ApplyResources(this.txbTiempoIncubacion, "txbTiempoIncubacion");
            this.txbTiempoIncubacion.Name = "txbTiempoIncubacion";
            this.txbTiempoIncubacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbNombre_KeyPress);
            // 
            // txbNDiasAnillado
            // 
            resources.ApplyResources(this.txbNDiasAnillado, "txbNDiasAnillado");
            this.txbNDiasAnillado.Name = "txbNDiasAnillado";
            this.txbNDiasAnillado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbNombre_KeyPress);
            // 
            // txbObsevaciones
            // 
            resources.ApplyResources(this.txbObsevaciones, "txbObsevaciones");
            this.txbObsevaciones.Name = "txbObsevaciones";
            // 
            // txbDiametroAnilla
            // 
            resources.ApplyResources(this.txbDiametroAnilla, "txbDiametroAnilla");
            this.txbDiametroAnilla.Name = "txbDiametroAnilla";
            this.txbDiametroAnilla.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbDiametroAnilla_KeyPress);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.txbOtraProteccion);
            this.groupBox1.Controls.Add(this.chOtraProteccion);
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txbOtraProteccion
            // 
            resources.ApplyResources(this.txbOtraProteccion, "txbOtraProteccion");
            this.txbOtraProteccion.Name = "txbOtraProteccion";
            this.txbOtraProteccion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formEspecie_KeyPress);
            // 
            // chOtraProteccion
            // 
            resources.ApplyResources(this.chOtraProteccion, "chOtraProteccion");
            this.chOtraProteccion.Name = "chOtraProteccion";
            this.chOtraProteccion.UseVisualStyleBackColor = true;
            this.chOtraProteccion.CheckedChanged += new System.EventHandler(this.chOtraProteccion_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.cmbAnexUE);
            this.panel3.Controls.Add(this.chVii);
            this.panel3.Controls.Add(this.chUe);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // cmbAnexUE
            // 
            this.cmbAnexUE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAnexUE.FormattingEnabled = true;
            resources.ApplyResources(this.cmbAnexUE, "cmbAnexUE");
            this.cmbAnexUE.Name = "cmbAnexUE";
            // 
            // chVii
            // 
            resources.ApplyResources(this.chVii, "chVii");
            this.chVii.Name = "chVii";
            this.chVii.UseVisualStyleBackColor = true;
            // 
            // chUe
            // 
            resources.ApplyResources(this.chUe, "chUe");
            this.chUe.Name = "chUe";
            this.chUe.UseVisualStyleBackColor = true;
            this.chUe.CheckedChanged += new System.EventHandler(this.chAnexUE_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.cmbApenCites);
            this.panel4.Controls.Add(this.chApenCite);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // cmbApenCites
            // 
            this.cmbApenCites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbApenCites.FormattingEnabled = true;
            resources.ApplyResources(this.cmbApenCites, "cmbApenCites");
            this.cmbApenCites.Name = "cmbApenCites";
            // 
            // chApenCite
            // 
            resources.ApplyResources(this.chApenCite, "chApenCite");
            this.chApenCite.Name = "chApenCite";
            this.chApenCite.UseVisualStyleBackColor = true;
            this.chApenCite.CheckedChanged += new System.EventHandler(this.chCites_CheckedChanged);
            // 
            // lblTiempo
            // 
            resources.ApplyResources(this.lblTiempo, "lblTiempo");
            this.lblTiempo.Name = "lblTiempo";
            // 
            // lblDias
            // 
            resources.ApplyResources(this.lblDias, "lblDias");
            this.lblDias.Name = "lblDias";
            // 
            // lblDiametro
            // 
            resources.ApplyResources(this.lblDiametro, "lblDiametro");
            this.lblDiametro.Name = "lblDiametro";
            // 
            // btnCancelar
            // 
            resources.ApplyResources(this.btnCancelar, "btnCancelar");
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // epErrores
            // 
            this.epErrores.ContainerControl = this;
            resources.ApplyResources(this.epErrores, "epErrores");
            // 
            // chReportaAnillado
            // 
            resources.ApplyResources(this.chReportaAnillado, "chReportaAnillado");
            this.chReportaAnillado.Name = "chReportaAnillado";
            this.chReportaAnillado.UseVisualStyleBackColor = true;
            // 
            // chReportaBaja
            // 
            resources.ApplyResources(this.chReportaBaja, "chReportaBaja");
            this.chReportaBaja.Name = "chReportaBaja";
            this.chReportaBaja.UseVisualStyleBackColor = true;
            // 
            // chReportarPuesta
            // 
            resources.ApplyResources(this.chReportarPuesta, "chReportarPuesta");
            this.chReportarPuesta.Name = "chReportarPuesta";
            this.chReportarPuesta.UseVisualStyleBackColor = true;
            // 
            // chReportarNacimiento
            // 
            resources.ApplyResources(this.chReportarNacimiento, "chReportarNacimiento");
            this.chReportarNacimiento.Name = "chReportarNacimiento";
            this.chReportarNacimiento.UseVisualStyleBackColor = true;
            // 
            // gbReportar
            // 
            this.gbReportar.Controls.Add(this.chRemiteCesion);
            this.gbReportar.Controls.Add(this.chReportaAltaExterno);
            this.gbReportar.Controls.Add(this.chReportaAnillado);
            this.gbReportar.Controls.Add(this.chReportarPuesta);
            this.gbReportar.Controls.Add(this.chReportaBaja);
            this.gbReportar.Controls.Add(this.chReportarNacimiento);
            resources.ApplyResources(this.gbReportar, "gbReportar");
            this.gbReportar.Name = "gbReportar";
            this.gbReportar.TabStop = false;
            // 
            // chRemiteCesion
            // 
            resources.ApplyResources(this.chRemiteCesion, "chRemiteCesion");
            this.chRemiteCesion.Name = "chRemiteCesion";
            this.chRemiteCesion.UseVisualStyleBackColor = true;
            // 
            // chReportaAltaExterno
            // 
            resources.ApplyResources(this.chReportaAltaExterno, "chReportaAltaExterno");
            this.chReportaAltaExterno.Name = "chReportaAltaExterno";
            this.chReportaAltaExterno.UseVisualStyleBackColor = true;
            // 
            // chPoligama
            // 
            resources.ApplyResources(this.chPoligama, "chPoligama");
            this.chPoligama.Name = "chPoligama";
            this.chPoligama.UseVisualStyleBackColor = true;
            // 
            // chGregaria
            // 
            resources.ApplyResources(this.chGregaria, "chGregaria");
            this.chGregaria.Name = "chGregaria";
            this.chGregaria.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            resources.ApplyResources(this.btnGuardar, "btnGuardar");
            this.btnGuardar.Image = global::Selrilia.Properties.Resources.save;
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // chAutoctona
            // 
            resources.ApplyResources(this.chAutoctona, "chAutoctona");
            this.chAutoctona.Name = "chAutoctona";
            this.chAutoctona.UseVisualStyleBackColor = true;
            // 
            // gbTipoAve
            // 
            this.gbTipoAve.Controls.Add(this.chPoligama);
            this.gbTipoAve.Controls.Add(this.chAutoctona);
            this.gbTipoAve.Controls.Add(this.chGregaria);
            resources.ApplyResources(this.gbTipoAve, "gbTipoAve");
            this.gbTipoAve.Name = "gbTipoAve";
            this.gbTipoAve.TabStop = false;
            // 
            // chTodos
            // 
            resources.ApplyResources(this.chTodos, "chTodos");
            this.chTodos.Name = "chTodos";
            this.chTodos.UseVisualStyleBackColor = true;
            this.chTodos.CheckedChanged += new System.EventHandler(this.chTodos_CheckedChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txbDAnillaHembra
            // 
            resources.ApplyResources(this.txbDAnillaHembra, "txbDAnillaHembra");
            this.txbDAnillaHembra.Name = "txbDAnillaHembra";
            // 
            // lblDiametroHembra
            // 
            resources.ApplyResources(this.lblDiametroHembra, "lblDiametroHembra");
            this.lblDiametroHembra.Name = "lblDiametroHembra";
            // 
            // txbNombre
            // 
            resources.ApplyResources(this.txbNombre, "txbNombre");
            this.txbNombre.Name = "txbNombre";
            this.txbNombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbNombre_KeyPress);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txbGenero
            // 
            resources.ApplyResources(this.txbGenero, "txbGenero");
            this.txbGenero.Name = "txbGenero";
            // 
            // btnBuscaGenero
            // 
            this.btnBuscaGenero.Image = global::Selrilia.Properties.Resources.search16x16;
            resources.ApplyResources(this.btnBuscaGenero, "btnBuscaGenero");
            this.btnBuscaGenero.Name = "btnBuscaGenero";
            this.btnBuscaGenero.UseVisualStyleBackColor = true;
            this.btnBuscaGenero.Click += new System.EventHandler(this.btnBuscaGenero_Click);
            // 
            // lbNombre
            // 
            resources.ApplyResources(this.lbNombre, "lbNombre");
            this.lbNombre.Name = "lbNombre";
            // 
            // formEspecie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbNombre);
            this.Controls.Add(this.btnBuscaGenero);
            this.Controls.Add(this.txbGenero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txbDAnillaHembra);
            this.Controls.Add(this.lblDiametroHembra);
            this.Controls.Add(this.chTodos);
            this.Controls.Add(this.gbTipoAve);
            this.Controls.Add(this.btnGuardar);
            this.Controls.Add(this.gbReportar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.lblDiametro);
            this.Controls.Add(this.lblDias);
            this.Controls.Add(this.lblTiempo);
            this.Controls.Add(this.txbDiametroAnilla);
            this.Controls.Add(this.txbObsevaciones);
            this.Controls.Add(this.txbNDiasAnillado);
            this.Controls.Add(this.txbTiempoIncubacion);
            this.Controls.Add(this.txbNombre);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Name = "formEspecie";
            this.Load += new System.EventHandler(this.formEspecie_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formEspecie_KeyPress);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epErrores)).EndInit();
            this.gbReportar.ResumeLayout(false);
            this.gbReportar.PerformLayout();
            this.gbTipoAve.ResumeLayout(false);
            this.gbTipoAve.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txbTiempoIncubacion;
        private System.Windows.Forms.TextBox txbNDiasAnillado;
        private System.Windows.Forms.TextBox txbObsevaciones;
        private System.Windows.Forms.TextBox txbDiametroAnilla;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chOtraProteccion;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbAnexUE;
        private System.Windows.Forms.CheckBox chVii;
        private System.Windows.Forms.CheckBox chUe;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox cmbApenCites;
        private System.Windows.Forms.Label lblTiempo;
        private System.Windows.Forms.Label lblDias;
        private System.Windows.Forms.Label lblDiametro;
        private System.Windows.Forms.CheckBox chApenCite;
        private System.Windows.Forms.TextBox txbOtraProteccion;
        private System.Windows.Forms.ErrorProvider epErrores;
        private System.Windows.Forms.CheckBox chReportarPuesta;
        private System.Windows.Forms.CheckBox chReportarNacimiento;
        private System.Windows.Forms.CheckBox chReportaBaja;
        private System.Windows.Forms.CheckBox chReportaAnillado;
        private System.Windows.Forms.GroupBox gbReportar;
        private System.Windows.Forms.CheckBox chGregaria;
        private System.Windows.Forms.CheckBox chPoligama;
        private System.Windows.Forms.Button btnGuardar;
        private System.Windows.Forms.GroupBox gbTipoAve;
        private System.Windows.Forms.CheckBox chAutoctona;
        private System.Windows.Forms.CheckBox chReportaAltaExterno;
        private System.Windows.Forms.CheckBox chRemiteCesion;
        private System.Windows.Forms.CheckBox chTodos;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txbDAnillaHembra;
        private System.Windows.Forms.Label lblDiametroHembra;
        private System.Windows.Forms.TextBox txbGenero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbNombre;
        private System.Windows.Forms.Button btnBuscaGenero;
        private System.Windows.Forms.Label lbNombre;
    }
}
