namespace DICOMPrintStudio
{
    partial class ctrlPaciente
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlPaciente = new System.Windows.Forms.TableLayoutPanel();
            this.pnlRight = new System.Windows.Forms.TableLayoutPanel();
            this.lstPacientesSelecionados = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelectDentists = new System.Windows.Forms.Button();
            this.lblDateFormatt = new System.Windows.Forms.Label();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.lblIdPaciente = new System.Windows.Forms.Label();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.txtDataDeNascimento = new System.Windows.Forms.MaskedTextBox();
            this.lblDataDeNascimento = new System.Windows.Forms.Label();
            this.lblNome = new System.Windows.Forms.Label();
            this.txtNome = new System.Windows.Forms.TextBox();
            this.lblNomeDoDentista = new System.Windows.Forms.Label();
            this.txtNomeDoDentista = new System.Windows.Forms.TextBox();
            this.lblIdade = new System.Windows.Forms.Label();
            this.picFotoDoPaciente = new SelectablePictureBox();
            this.btnEditarSalvar = new System.Windows.Forms.Button();
            this.pnlPaciente.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFotoDoPaciente)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPaciente
            // 
            this.pnlPaciente.ColumnCount = 3;
            this.pnlPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 269F));
            this.pnlPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.pnlPaciente.Controls.Add(this.pnlRight, 0, 0);
            this.pnlPaciente.Controls.Add(this.panel1, 1, 0);
            this.pnlPaciente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPaciente.Location = new System.Drawing.Point(0, 0);
            this.pnlPaciente.Margin = new System.Windows.Forms.Padding(4);
            this.pnlPaciente.Name = "pnlPaciente";
            this.pnlPaciente.RowCount = 1;
            this.pnlPaciente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPaciente.Size = new System.Drawing.Size(1405, 665);
            this.pnlPaciente.TabIndex = 17;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.White;
            this.pnlRight.ColumnCount = 1;
            this.pnlRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlRight.Controls.Add(this.lstPacientesSelecionados, 0, 0);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(0, 0);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.pnlRight.RowCount = 2;
            this.pnlRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlRight.Size = new System.Drawing.Size(269, 665);
            this.pnlRight.TabIndex = 2;
            // 
            // lstPacientesSelecionados
            // 
            this.lstPacientesSelecionados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstPacientesSelecionados.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lstPacientesSelecionados.FormattingEnabled = true;
            this.lstPacientesSelecionados.ItemHeight = 25;
            this.lstPacientesSelecionados.Location = new System.Drawing.Point(13, 12);
            this.lstPacientesSelecionados.Margin = new System.Windows.Forms.Padding(0, 0, 0, 31);
            this.lstPacientesSelecionados.Name = "lstPacientesSelecionados";
            this.lstPacientesSelecionados.Size = new System.Drawing.Size(240, 100);
            this.lstPacientesSelecionados.TabIndex = 13;
            this.lstPacientesSelecionados.SelectedIndexChanged += new System.EventHandler(this.lstPacientesSelecionados_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelectDentists);
            this.panel1.Controls.Add(this.lblDateFormatt);
            this.panel1.Controls.Add(this.btnCancelar);
            this.panel1.Controls.Add(this.lblIdPaciente);
            this.panel1.Controls.Add(this.txtCodigo);
            this.panel1.Controls.Add(this.txtDataDeNascimento);
            this.panel1.Controls.Add(this.lblDataDeNascimento);
            this.panel1.Controls.Add(this.lblNome);
            this.panel1.Controls.Add(this.txtNome);
            this.panel1.Controls.Add(this.lblNomeDoDentista);
            this.panel1.Controls.Add(this.txtNomeDoDentista);
            this.panel1.Controls.Add(this.lblIdade);
            this.panel1.Controls.Add(this.picFotoDoPaciente);
            this.panel1.Controls.Add(this.btnEditarSalvar);
            this.panel1.Location = new System.Drawing.Point(402, 31);
            this.panel1.Margin = new System.Windows.Forms.Padding(133, 31, 33, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(711, 534);
            this.panel1.TabIndex = 0;
            // 
            // btnSelectDentists
            // 
            this.btnSelectDentists.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnSelectDentists.Location = new System.Drawing.Point(299, 416);
            this.btnSelectDentists.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSelectDentists.Name = "btnSelectDentists";
            this.btnSelectDentists.Size = new System.Drawing.Size(399, 50);
            this.btnSelectDentists.TabIndex = 36;
            this.btnSelectDentists.Text = "Remover Dentistas";
            this.btnSelectDentists.UseVisualStyleBackColor = true;
            this.btnSelectDentists.Visible = false;
            this.btnSelectDentists.Click += new System.EventHandler(this.btnSelectDentists_Click);
            // 
            // lblDateFormatt
            // 
            this.lblDateFormatt.AutoSize = true;
            this.lblDateFormatt.Location = new System.Drawing.Point(443, 148);
            this.lblDateFormatt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDateFormatt.Name = "lblDateFormatt";
            this.lblDateFormatt.Size = new System.Drawing.Size(86, 17);
            this.lblDateFormatt.TabIndex = 35;
            this.lblDateFormatt.Text = "Date Format";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.Location = new System.Drawing.Point(299, 351);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(400, 49);
            this.btnCancelar.TabIndex = 34;
            this.btnCancelar.Text = "Cancelar Edição";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Visible = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // lblIdPaciente
            // 
            this.lblIdPaciente.AutoSize = true;
            this.lblIdPaciente.Location = new System.Drawing.Point(295, 9);
            this.lblIdPaciente.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIdPaciente.Name = "lblIdPaciente";
            this.lblIdPaciente.Size = new System.Drawing.Size(52, 17);
            this.lblIdPaciente.TabIndex = 33;
            this.lblIdPaciente.Text = "Código";
            // 
            // txtCodigo
            // 
            this.txtCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigo.Location = new System.Drawing.Point(299, 28);
            this.txtCodigo.Margin = new System.Windows.Forms.Padding(4);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(199, 30);
            this.txtCodigo.TabIndex = 1;
            // 
            // txtDataDeNascimento
            // 
            this.txtDataDeNascimento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtDataDeNascimento.Location = new System.Drawing.Point(299, 167);
            this.txtDataDeNascimento.Margin = new System.Windows.Forms.Padding(4);
            this.txtDataDeNascimento.Name = "txtDataDeNascimento";
            this.txtDataDeNascimento.Size = new System.Drawing.Size(199, 30);
            this.txtDataDeNascimento.TabIndex = 3;
            this.txtDataDeNascimento.ValidatingType = typeof(System.DateTime);
            // 
            // lblDataDeNascimento
            // 
            this.lblDataDeNascimento.AutoSize = true;
            this.lblDataDeNascimento.Location = new System.Drawing.Point(295, 148);
            this.lblDataDeNascimento.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDataDeNascimento.Name = "lblDataDeNascimento";
            this.lblDataDeNascimento.Size = new System.Drawing.Size(136, 17);
            this.lblDataDeNascimento.TabIndex = 31;
            this.lblDataDeNascimento.Text = "Data de Nascimento";
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Location = new System.Drawing.Point(295, 79);
            this.lblNome.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNome.Name = "lblNome";
            this.lblNome.Size = new System.Drawing.Size(108, 17);
            this.lblNome.TabIndex = 18;
            this.lblNome.Text = "Nome Completo";
            // 
            // txtNome
            // 
            this.txtNome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNome.Location = new System.Drawing.Point(299, 98);
            this.txtNome.Margin = new System.Windows.Forms.Padding(4);
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(399, 30);
            this.txtNome.TabIndex = 2;
            // 
            // lblNomeDoDentista
            // 
            this.lblNomeDoDentista.AutoSize = true;
            this.lblNomeDoDentista.Location = new System.Drawing.Point(295, 217);
            this.lblNomeDoDentista.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblNomeDoDentista.Name = "lblNomeDoDentista";
            this.lblNomeDoDentista.Size = new System.Drawing.Size(60, 17);
            this.lblNomeDoDentista.TabIndex = 29;
            this.lblNomeDoDentista.Text = "Dentista";
            // 
            // txtNomeDoDentista
            // 
            this.txtNomeDoDentista.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtNomeDoDentista.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtNomeDoDentista.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomeDoDentista.Location = new System.Drawing.Point(299, 236);
            this.txtNomeDoDentista.Margin = new System.Windows.Forms.Padding(4);
            this.txtNomeDoDentista.Name = "txtNomeDoDentista";
            this.txtNomeDoDentista.Size = new System.Drawing.Size(399, 30);
            this.txtNomeDoDentista.TabIndex = 4;
            // 
            // lblIdade
            // 
            this.lblIdade.AutoSize = true;
            this.lblIdade.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdade.Location = new System.Drawing.Point(507, 172);
            this.lblIdade.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIdade.Name = "lblIdade";
            this.lblIdade.Size = new System.Drawing.Size(60, 24);
            this.lblIdade.TabIndex = 27;
            this.lblIdade.Text = "          ";
            // 
            // picFotoDoPaciente
            // 
            this.picFotoDoPaciente.BackColor = System.Drawing.Color.SteelBlue;
            this.picFotoDoPaciente.Location = new System.Drawing.Point(0, 5);
            this.picFotoDoPaciente.Margin = new System.Windows.Forms.Padding(0);
            this.picFotoDoPaciente.Name = "picFotoDoPaciente";
            this.picFotoDoPaciente.Size = new System.Drawing.Size(267, 246);
            this.picFotoDoPaciente.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picFotoDoPaciente.TabIndex = 6;
            this.picFotoDoPaciente.Click += new System.EventHandler(this.picFotoDoPaciente_Click);
            this.picFotoDoPaciente.DoubleClick += new System.EventHandler(this.picFotoDoPaciente_DoubleClick);
            // 
            // btnEditarSalvar
            // 
            this.btnEditarSalvar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditarSalvar.Location = new System.Drawing.Point(299, 286);
            this.btnEditarSalvar.Margin = new System.Windows.Forms.Padding(4);
            this.btnEditarSalvar.Name = "btnEditarSalvar";
            this.btnEditarSalvar.Size = new System.Drawing.Size(400, 49);
            this.btnEditarSalvar.TabIndex = 5;
            this.btnEditarSalvar.Text = global::DICOMPrintStudio.Resources.Rotulos.Salvar;
            this.btnEditarSalvar.UseVisualStyleBackColor = true;
            this.btnEditarSalvar.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ctrlPaciente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPaciente);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ctrlPaciente";
            this.Size = new System.Drawing.Size(1405, 665);
            this.pnlPaciente.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFotoDoPaciente)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel pnlPaciente;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDataDeNascimento;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.TextBox txtNome;
        private System.Windows.Forms.Label lblNomeDoDentista;
        private System.Windows.Forms.TextBox txtNomeDoDentista;
        private System.Windows.Forms.Label lblIdade;
        private SelectablePictureBox picFotoDoPaciente;
        private System.Windows.Forms.Button btnEditarSalvar;
        private System.Windows.Forms.MaskedTextBox txtDataDeNascimento;
        private System.Windows.Forms.Label lblIdPaciente;
        private System.Windows.Forms.TextBox txtCodigo;
        private System.Windows.Forms.TableLayoutPanel pnlRight;
        private System.Windows.Forms.ListBox lstPacientesSelecionados;
        private System.Windows.Forms.Button btnCancelar;
        private System.Windows.Forms.Label lblDateFormatt;
        private System.Windows.Forms.Button btnSelectDentists;
    }
}
