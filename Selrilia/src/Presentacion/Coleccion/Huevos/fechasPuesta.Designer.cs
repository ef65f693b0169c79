namespace Selrilia.Presentacion.Coleccion.Huevos
{
    partial class fechasPuesta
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
            this.gbModo = new System.Windows.Forms.GroupBox();
            this.rbMismoDia = new System.Windows.Forms.RadioButton();
            this.rbFechaComun = new System.Windows.Forms.RadioButton();
            this.dtIncubacion = new System.Windows.Forms.DateTimePicker();
            this.rbRevisar = new System.Windows.Forms.RadioButton();
            this.lblHuevos = new System.Windows.Forms.Label();
            this.nudHuevos = new System.Windows.Forms.NumericUpDown();
            this.lblPuesta = new System.Windows.Forms.Label();
            this.dtPuesta = new System.Windows.Forms.DateTimePicker();
            this.lblIntervalo = new System.Windows.Forms.Label();
            this.nudIntervalo = new System.Windows.Forms.NumericUpDown();
            this.lblOrigen = new System.Windows.Forms.Label();
            this.cmbOrigen = new System.Windows.Forms.ComboBox();
            this.lblIncubacion = new System.Windows.Forms.Label();
            this.cmbIncubacion = new System.Windows.Forms.ComboBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.gbModo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHuevos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalo)).BeginInit();
            this.SuspendLayout();
            // 
            // gbModo
            // 
            this.gbModo.Controls.Add(this.rbMismoDia);
            this.gbModo.Controls.Add(this.rbFechaComun);
            this.gbModo.Controls.Add(this.dtIncubacion);
            this.gbModo.Controls.Add(this.rbRevisar);
            this.gbModo.Location = new System.Drawing.Point(12, 12);
            this.gbModo.Name = "gbModo";
            this.gbModo.Size = new System.Drawing.Size(400, 100);
            this.gbModo.TabIndex = 0;
            this.gbModo.TabStop = false;
            this.gbModo.Text = "Incubación";
            // 
            // rbMismoDia
            // 
            this.rbMismoDia.AutoSize = true;
            this.rbMismoDia.Checked = true;
            this.rbMismoDia.Location = new System.Drawing.Point(12, 20);
            this.rbMismoDia.Name = "rbMismoDia";
            this.rbMismoDia.TabIndex = 0;
            this.rbMismoDia.Text = "Cada huevo el día de su puesta";
            // 
            // rbFechaComun
            // 
            this.rbFechaComun.AutoSize = true;
            this.rbFechaComun.Location = new System.Drawing.Point(12, 45);
            this.rbFechaComun.Name = "rbFechaComun";
            this.rbFechaComun.TabIndex = 1;
            this.rbFechaComun.Text = "Todos los huevos el día";
            this.rbFechaComun.CheckedChanged += new System.EventHandler(this.rbFechaComun_CheckedChanged);
            // 
            // dtIncubacion
            // 
            this.dtIncubacion.Enabled = false;
            this.dtIncubacion.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtIncubacion.Location = new System.Drawing.Point(250, 43);
            this.dtIncubacion.Name = "dtIncubacion";
            this.dtIncubacion.Size = new System.Drawing.Size(120, 20);
            this.dtIncubacion.TabIndex = 2;
            // 
            // rbRevisar
            // 
            this.rbRevisar.AutoSize = true;
            this.rbRevisar.Location = new System.Drawing.Point(12, 70);
            this.rbRevisar.Name = "rbRevisar";
            this.rbRevisar.TabIndex = 3;
            this.rbRevisar.Text = "Revisar cada huevo al generarlo";
            // 
            // lblHuevos
            // 
            this.lblHuevos.AutoSize = true;
            this.lblHuevos.Location = new System.Drawing.Point(12, 125);
            this.lblHuevos.Name = "lblHuevos";
            this.lblHuevos.Text = "Número de huevos";
            // 
            // nudHuevos
            // 
            this.nudHuevos.Location = new System.Drawing.Point(200, 122);
            this.nudHuevos.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudHuevos.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudHuevos.Name = "nudHuevos";
            this.nudHuevos.Size = new System.Drawing.Size(60, 20);
            this.nudHuevos.TabIndex = 1;
            this.nudHuevos.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblPuesta
            // 
            this.lblPuesta.AutoSize = true;
            this.lblPuesta.Location = new System.Drawing.Point(12, 155);
            this.lblPuesta.Name = "lblPuesta";
            this.lblPuesta.Text = "Puesta del primer huevo";
            // 
            // dtPuesta
            // 
            this.dtPuesta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPuesta.Location = new System.Drawing.Point(200, 152);
            this.dtPuesta.Name = "dtPuesta";
            this.dtPuesta.Size = new System.Drawing.Size(120, 20);
            this.dtPuesta.TabIndex = 2;
            // 
            // lblIntervalo
            // 
            this.lblIntervalo.AutoSize = true;
            this.lblIntervalo.Location = new System.Drawing.Point(12, 185);
            this.lblIntervalo.Name = "lblIntervalo";
            this.lblIntervalo.Text = "Días entre huevos";
            // 
            // nudIntervalo
            // 
            this.nudIntervalo.Location = new System.Drawing.Point(200, 182);
            this.nudIntervalo.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudIntervalo.Name = "nudIntervalo";
            this.nudIntervalo.Size = new System.Drawing.Size(60, 20);
            this.nudIntervalo.TabIndex = 3;
            this.nudIntervalo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblOrigen
            // 
            this.lblOrigen.AutoSize = true;
            this.lblOrigen.Location = new System.Drawing.Point(12, 215);
            this.lblOrigen.Name = "lblOrigen";
            this.lblOrigen.Text = "Origen";
            // 
            // cmbOrigen
            // 
            this.cmbOrigen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrigen.Location = new System.Drawing.Point(200, 212);
            this.cmbOrigen.Name = "cmbOrigen";
            this.cmbOrigen.Size = new System.Drawing.Size(212, 21);
            this.cmbOrigen.TabIndex = 4;
            // 
            // lblIncubacion
            // 
            this.lblIncubacion.AutoSize = true;
            this.lblIncubacion.Location = new System.Drawing.Point(12, 245);
            this.lblIncubacion.Name = "lblIncubacion";
            this.lblIncubacion.Text = "Tipo de incubación";
            // 
            // cmbIncubacion
            // 
            this.cmbIncubacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIncubacion.Location = new System.Drawing.Point(200, 242);
            this.cmbIncubacion.Name = "cmbIncubacion";
            this.cmbIncubacion.Size = new System.Drawing.Size(212, 21);
            this.cmbIncubacion.TabIndex = 5;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Image = global::Selrilia.Properties.Resources.accept;
            this.btnAceptar.Location = new System.Drawing.Point(212, 280);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(97, 30);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Image = global::Selrilia.Properties.Resources.delete;
            this.btnCancelar.Location = new System.Drawing.Point(315, 280);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(97, 30);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // fechasPuesta
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(424, 322);
            this.Controls.Add(this.gbModo);
            this.Controls.Add(this.lblHuevos);
            this.Controls.Add(this.nudHuevos);
            this.Controls.Add(this.lblPuesta);
            this.Controls.Add(this.dtPuesta);
            this.Controls.Add(this.lblIntervalo);
            this.Controls.Add(this.nudIntervalo);
            this.Controls.Add(this.lblOrigen);
            this.Controls.Add(this.cmbOrigen);
            this.Controls.Add(this.lblIncubacion);
            this.Controls.Add(this.cmbIncubacion);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fechasPuesta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuración de la puesta";
            this.Load += new System.EventHandler(this.fechasPuesta_Load);
            this.gbModo.ResumeLayout(false);
            this.gbModo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHuevos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudIntervalo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbModo;
        private System.Windows.Forms.RadioButton rbMismoDia;
        private System.Windows.Forms.RadioButton rbFechaComun;
        private System.Windows.Forms.DateTimePicker dtIncubacion;
        private System.Windows.Forms.RadioButton rbRevisar;
        private System.Windows.Forms.Label lblHuevos;
        private System.Windows.Forms.NumericUpDown nudHuevos;
        private System.Windows.Forms.Label lblPuesta;
        private System.Windows.Forms.DateTimePicker dtPuesta;
        private System.Windows.Forms.Label lblIntervalo;
        private System.Windows.Forms.NumericUpDown nudIntervalo;
        private System.Windows.Forms.Label lblOrigen;
        private System.Windows.Forms.ComboBox cmbOrigen;
        private System.Windows.Forms.Label lblIncubacion;
        private System.Windows.Forms.ComboBox cmbIncubacion;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Button btnCancelar;
    }
}
