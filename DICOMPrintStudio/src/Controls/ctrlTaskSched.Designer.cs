namespace DICOMPrintStudio.Controls
{
    partial class ctrlTaskSched
    {
        /// <summary> 
        /// Variable of the necessary designer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean all the resources being used.
        /// </summary>
        /// <param name="disposing">true if you should delete managed resources; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Method required for support of the designer - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFluent = new System.Windows.Forms.Button();
            this.btnEnumAll = new System.Windows.Forms.Button();
            this.btnScheduleBackups = new System.Windows.Forms.Button();
            this.lblScheduleDescription = new System.Windows.Forms.Label();
            this.pnlScheduler = new System.Windows.Forms.Panel();
            this.lblHoraInicial = new System.Windows.Forms.Label();
            this.lblDiaInicial = new System.Windows.Forms.Label();
            this.dtpicDia = new System.Windows.Forms.DateTimePicker();
            this.dtpicHora = new System.Windows.Forms.DateTimePicker();
            this.btnCancelarAgendamento = new System.Windows.Forms.Button();
            this.btnSalvarEvento = new System.Windows.Forms.Button();
            this.grpDiasDaSemana = new System.Windows.Forms.GroupBox();
            this.chkSabado = new System.Windows.Forms.CheckBox();
            this.chkSexta = new System.Windows.Forms.CheckBox();
            this.chkQuinta = new System.Windows.Forms.CheckBox();
            this.chkQuarta = new System.Windows.Forms.CheckBox();
            this.chkTerca = new System.Windows.Forms.CheckBox();
            this.chkSegunda = new System.Windows.Forms.CheckBox();
            this.chkDomingo = new System.Windows.Forms.CheckBox();
            this.chkDirBackup = new System.Windows.Forms.CheckBox();
            this.chkZipBackup = new System.Windows.Forms.CheckBox();
            this.pnlScheduler.SuspendLayout();
            this.grpDiasDaSemana.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFluent
            // 
            this.btnFluent.Enabled = false;
            this.btnFluent.Location = new System.Drawing.Point(122, 259);
            this.btnFluent.Margin = new System.Windows.Forms.Padding(2);
            this.btnFluent.Name = "btnFluent";
            this.btnFluent.Size = new System.Drawing.Size(72, 29);
            this.btnFluent.TabIndex = 2;
            this.btnFluent.Text = "fluent";
            this.btnFluent.UseVisualStyleBackColor = true;
            this.btnFluent.Visible = false;
            this.btnFluent.Click += new System.EventHandler(this.btnFluent_Click);
            // 
            // btnEnumAll
            // 
            this.btnEnumAll.Enabled = false;
            this.btnEnumAll.Location = new System.Drawing.Point(34, 259);
            this.btnEnumAll.Margin = new System.Windows.Forms.Padding(2);
            this.btnEnumAll.Name = "btnEnumAll";
            this.btnEnumAll.Size = new System.Drawing.Size(72, 29);
            this.btnEnumAll.TabIndex = 3;
            this.btnEnumAll.Text = "enum all";
            this.btnEnumAll.UseVisualStyleBackColor = true;
            this.btnEnumAll.Visible = false;
            this.btnEnumAll.Click += new System.EventHandler(this.btnEnumAll_Click);
            // 
            // btnScheduleBackups
            // 
            this.btnScheduleBackups.Location = new System.Drawing.Point(238, 36);
            this.btnScheduleBackups.Margin = new System.Windows.Forms.Padding(2);
            this.btnScheduleBackups.Name = "btnScheduleBackups";
            this.btnScheduleBackups.Size = new System.Drawing.Size(155, 38);
            this.btnScheduleBackups.TabIndex = 17;
            this.btnScheduleBackups.Text = "Programar Agendamento";
            this.btnScheduleBackups.UseVisualStyleBackColor = true;
            this.btnScheduleBackups.Click += new System.EventHandler(this.btnScheduleBackups_Click);
            // 
            // lblScheduleDescription
            // 
            this.lblScheduleDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScheduleDescription.Location = new System.Drawing.Point(20, 5);
            this.lblScheduleDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblScheduleDescription.Name = "lblScheduleDescription";
            this.lblScheduleDescription.Size = new System.Drawing.Size(590, 23);
            this.lblScheduleDescription.TabIndex = 21;
            this.lblScheduleDescription.Text = "Descrição do agendamento programado";
            this.lblScheduleDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlScheduler
            // 
            this.pnlScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlScheduler.Controls.Add(this.chkZipBackup);
            this.pnlScheduler.Controls.Add(this.chkDirBackup);
            this.pnlScheduler.Controls.Add(this.lblHoraInicial);
            this.pnlScheduler.Controls.Add(this.lblDiaInicial);
            this.pnlScheduler.Controls.Add(this.dtpicDia);
            this.pnlScheduler.Controls.Add(this.dtpicHora);
            this.pnlScheduler.Controls.Add(this.btnCancelarAgendamento);
            this.pnlScheduler.Controls.Add(this.btnSalvarEvento);
            this.pnlScheduler.Controls.Add(this.grpDiasDaSemana);
            this.pnlScheduler.Location = new System.Drawing.Point(2, 77);
            this.pnlScheduler.Margin = new System.Windows.Forms.Padding(2);
            this.pnlScheduler.Name = "pnlScheduler";
            this.pnlScheduler.Size = new System.Drawing.Size(630, 191);
            this.pnlScheduler.TabIndex = 22;
            // 
            // lblHoraInicial
            // 
            this.lblHoraInicial.AutoSize = true;
            this.lblHoraInicial.Location = new System.Drawing.Point(70, 109);
            this.lblHoraInicial.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblHoraInicial.Name = "lblHoraInicial";
            this.lblHoraInicial.Size = new System.Drawing.Size(87, 13);
            this.lblHoraInicial.TabIndex = 23;
            this.lblHoraInicial.Text = "Hora do backup:";
            // 
            // lblDiaInicial
            // 
            this.lblDiaInicial.AutoSize = true;
            this.lblDiaInicial.Location = new System.Drawing.Point(72, 78);
            this.lblDiaInicial.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDiaInicial.Name = "lblDiaInicial";
            this.lblDiaInicial.Size = new System.Drawing.Size(84, 13);
            this.lblDiaInicial.TabIndex = 22;
            this.lblDiaInicial.Text = "Começar no dia:";
            // 
            // dtpicDia
            // 
            this.dtpicDia.Location = new System.Drawing.Point(159, 76);
            this.dtpicDia.Margin = new System.Windows.Forms.Padding(2);
            this.dtpicDia.Name = "dtpicDia";
            this.dtpicDia.Size = new System.Drawing.Size(135, 20);
            this.dtpicDia.TabIndex = 21;
            // 
            // dtpicHora
            // 
            this.dtpicHora.Location = new System.Drawing.Point(159, 107);
            this.dtpicHora.Margin = new System.Windows.Forms.Padding(2);
            this.dtpicHora.Name = "dtpicHora";
            this.dtpicHora.Size = new System.Drawing.Size(135, 20);
            this.dtpicHora.TabIndex = 20;
            // 
            // btnCancelarAgendamento
            // 
            this.btnCancelarAgendamento.Location = new System.Drawing.Point(311, 140);
            this.btnCancelarAgendamento.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancelarAgendamento.Name = "btnCancelarAgendamento";
            this.btnCancelarAgendamento.Size = new System.Drawing.Size(142, 38);
            this.btnCancelarAgendamento.TabIndex = 19;
            this.btnCancelarAgendamento.Text = "Cancelar Agendamento";
            this.btnCancelarAgendamento.UseVisualStyleBackColor = true;
            this.btnCancelarAgendamento.Click += new System.EventHandler(this.btnCancelarAgendamento_Click);
            // 
            // btnSalvarEvento
            // 
            this.btnSalvarEvento.Location = new System.Drawing.Point(159, 140);
            this.btnSalvarEvento.Margin = new System.Windows.Forms.Padding(2);
            this.btnSalvarEvento.Name = "btnSalvarEvento";
            this.btnSalvarEvento.Size = new System.Drawing.Size(105, 38);
            this.btnSalvarEvento.TabIndex = 18;
            this.btnSalvarEvento.Text = "Agendar";
            this.btnSalvarEvento.UseVisualStyleBackColor = true;
            this.btnSalvarEvento.Click += new System.EventHandler(this.btnSalvarEvento_Click);
            // 
            // grpDiasDaSemana
            // 
            this.grpDiasDaSemana.Controls.Add(this.chkSabado);
            this.grpDiasDaSemana.Controls.Add(this.chkSexta);
            this.grpDiasDaSemana.Controls.Add(this.chkQuinta);
            this.grpDiasDaSemana.Controls.Add(this.chkQuarta);
            this.grpDiasDaSemana.Controls.Add(this.chkTerca);
            this.grpDiasDaSemana.Controls.Add(this.chkSegunda);
            this.grpDiasDaSemana.Controls.Add(this.chkDomingo);
            this.grpDiasDaSemana.Location = new System.Drawing.Point(70, 9);
            this.grpDiasDaSemana.Margin = new System.Windows.Forms.Padding(2);
            this.grpDiasDaSemana.Name = "grpDiasDaSemana";
            this.grpDiasDaSemana.Padding = new System.Windows.Forms.Padding(2);
            this.grpDiasDaSemana.Size = new System.Drawing.Size(490, 63);
            this.grpDiasDaSemana.TabIndex = 17;
            this.grpDiasDaSemana.TabStop = false;
            this.grpDiasDaSemana.Text = "Dias da Semana";
            // 
            // chkSabado
            // 
            this.chkSabado.AutoSize = true;
            this.chkSabado.Location = new System.Drawing.Point(425, 25);
            this.chkSabado.Margin = new System.Windows.Forms.Padding(2);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Size = new System.Drawing.Size(45, 17);
            this.chkSabado.TabIndex = 19;
            this.chkSabado.Text = "Sab";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // chkSexta
            // 
            this.chkSexta.AutoSize = true;
            this.chkSexta.Location = new System.Drawing.Point(360, 25);
            this.chkSexta.Margin = new System.Windows.Forms.Padding(2);
            this.chkSexta.Name = "chkSexta";
            this.chkSexta.Size = new System.Drawing.Size(44, 17);
            this.chkSexta.TabIndex = 18;
            this.chkSexta.Text = "Sex";
            this.chkSexta.UseVisualStyleBackColor = true;
            // 
            // chkQuinta
            // 
            this.chkQuinta.AutoSize = true;
            this.chkQuinta.Location = new System.Drawing.Point(296, 25);
            this.chkQuinta.Margin = new System.Windows.Forms.Padding(2);
            this.chkQuinta.Name = "chkQuinta";
            this.chkQuinta.Size = new System.Drawing.Size(42, 17);
            this.chkQuinta.TabIndex = 17;
            this.chkQuinta.Text = "Qui";
            this.chkQuinta.UseVisualStyleBackColor = true;
            // 
            // chkQuarta
            // 
            this.chkQuarta.AutoSize = true;
            this.chkQuarta.Location = new System.Drawing.Point(227, 25);
            this.chkQuarta.Margin = new System.Windows.Forms.Padding(2);
            this.chkQuarta.Name = "chkQuarta";
            this.chkQuarta.Size = new System.Drawing.Size(46, 17);
            this.chkQuarta.TabIndex = 16;
            this.chkQuarta.Text = "Qua";
            this.chkQuarta.UseVisualStyleBackColor = true;
            // 
            // chkTerca
            // 
            this.chkTerca.AutoSize = true;
            this.chkTerca.Location = new System.Drawing.Point(163, 25);
            this.chkTerca.Margin = new System.Windows.Forms.Padding(2);
            this.chkTerca.Name = "chkTerca";
            this.chkTerca.Size = new System.Drawing.Size(42, 17);
            this.chkTerca.TabIndex = 15;
            this.chkTerca.Text = "Ter";
            this.chkTerca.UseVisualStyleBackColor = true;
            // 
            // chkSegunda
            // 
            this.chkSegunda.AutoSize = true;
            this.chkSegunda.Location = new System.Drawing.Point(96, 25);
            this.chkSegunda.Margin = new System.Windows.Forms.Padding(2);
            this.chkSegunda.Name = "chkSegunda";
            this.chkSegunda.Size = new System.Drawing.Size(45, 17);
            this.chkSegunda.TabIndex = 14;
            this.chkSegunda.Text = "Seg";
            this.chkSegunda.UseVisualStyleBackColor = true;
            // 
            // chkDomingo
            // 
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.Location = new System.Drawing.Point(26, 25);
            this.chkDomingo.Margin = new System.Windows.Forms.Padding(2);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Size = new System.Drawing.Size(48, 17);
            this.chkDomingo.TabIndex = 13;
            this.chkDomingo.Text = "Dom";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // chkDirBackup
            // 
            this.chkDirBackup.AutoSize = true;
            this.chkDirBackup.Location = new System.Drawing.Point(366, 109);
            this.chkDirBackup.Name = "chkDirBackup";
            this.chkDirBackup.Size = new System.Drawing.Size(120, 17);
            this.chkDirBackup.TabIndex = 24;
            this.chkDirBackup.Text = "Backup incremental";
            this.chkDirBackup.UseVisualStyleBackColor = true;
            // 
            // chkZipBackup
            // 
            this.chkZipBackup.AutoSize = true;
            this.chkZipBackup.Location = new System.Drawing.Point(366, 79);
            this.chkZipBackup.Name = "chkZipBackup";
            this.chkZipBackup.Size = new System.Drawing.Size(100, 17);
            this.chkZipBackup.TabIndex = 25;
            this.chkZipBackup.Text = "Backup em ZIP";
            this.chkZipBackup.UseVisualStyleBackColor = true;
            // 
            // ctrlTaskSched
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlScheduler);
            this.Controls.Add(this.lblScheduleDescription);
            this.Controls.Add(this.btnScheduleBackups);
            this.Controls.Add(this.btnEnumAll);
            this.Controls.Add(this.btnFluent);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ctrlTaskSched";
            this.Size = new System.Drawing.Size(634, 268);
            this.Load += new System.EventHandler(this.ctrlTaskSched_Load);
            this.pnlScheduler.ResumeLayout(false);
            this.pnlScheduler.PerformLayout();
            this.grpDiasDaSemana.ResumeLayout(false);
            this.grpDiasDaSemana.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFluent;
        private System.Windows.Forms.Button btnEnumAll;
        private System.Windows.Forms.Button btnScheduleBackups;
        private System.Windows.Forms.Label lblScheduleDescription;
        private System.Windows.Forms.Panel pnlScheduler;
        private System.Windows.Forms.Label lblHoraInicial;
        private System.Windows.Forms.Label lblDiaInicial;
        private System.Windows.Forms.DateTimePicker dtpicDia;
        private System.Windows.Forms.DateTimePicker dtpicHora;
        private System.Windows.Forms.Button btnCancelarAgendamento;
        private System.Windows.Forms.Button btnSalvarEvento;
        private System.Windows.Forms.GroupBox grpDiasDaSemana;
        private System.Windows.Forms.CheckBox chkSabado;
        private System.Windows.Forms.CheckBox chkSexta;
        private System.Windows.Forms.CheckBox chkQuinta;
        private System.Windows.Forms.CheckBox chkQuarta;
        private System.Windows.Forms.CheckBox chkTerca;
        private System.Windows.Forms.CheckBox chkSegunda;
        private System.Windows.Forms.CheckBox chkDomingo;
        private System.Windows.Forms.CheckBox chkZipBackup;
        private System.Windows.Forms.CheckBox chkDirBackup;
    }
}
