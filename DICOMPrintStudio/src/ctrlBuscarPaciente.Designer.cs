using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms; 

namespace DICOMPrintStudio
{
    partial class ctrlBuscarPaciente : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private string textModo;
        private string textEtapa;
        private Image thumbnail;

        private TableLayoutPanel pnlBuscarPaciente;
        private TableLayoutPanel pnlPatientSearchForm;
        private Panel pnlBuscarPorNome;
        private TextBox txtBuscarPorNome;
        private Label lblBuscarPorNome;
        private Panel pnlBuscarPorData;
        private Label lblBuscarPorData;
        private MonthCalendar calBuscarPorData;
        private TableLayoutPanel pnlWorkArea;
        private DataGridView grdResultadosDaBusca;
        private Panel pnlLeft;
        private DataGridViewCheckBoxColumn Check;
        private DataGridViewTextBoxColumn Nome;
        private DataGridViewTextBoxColumn Data;
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn QuantImagens;
        private DataGridViewTextBoxColumn patientId;
        private DataGridViewTextBoxColumn Foto;
        private TableLayoutPanel tableLayoutPanel2;
        private ListBox lstPacientesMarcados;
        private CheckBox checkListarExcluidos;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnRestaurarPacientes;
        private Button btnExcluirPacientes;
        private Button btnSelecionarPacientes;
        private Button btnBuscar;
        private Button btnListarRecentes;
        private Button btnImportarSD;
        private Button btnLimparSelecionados;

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

        public string TextModo
        {
            get
            {
                return this.textModo;
            }
            set
            {
                this.textModo = value;
            }
        }

        public string TextEtapa
        {
            get
            {
                return this.textEtapa;
            }
            set
            {
                this.textEtapa = value;
            }
        }

        public Image Thumbnail
        {
            get
            {
                return this.thumbnail;
            }
            set
            {
                this.thumbnail = value;
            }
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBuscarPaciente = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPatientSearchForm = new System.Windows.Forms.TableLayoutPanel();
            this.btnSelecionarPacientes = new System.Windows.Forms.Button();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.pnlBuscarPorNome = new System.Windows.Forms.Panel();
            this.lblBuscarPorNome = new System.Windows.Forms.Label();
            this.txtBuscarPorNome = new System.Windows.Forms.TextBox();
            this.pnlBuscarPorData = new System.Windows.Forms.Panel();
            this.lblBuscarPorData = new System.Windows.Forms.Label();
            this.calBuscarPorData = new System.Windows.Forms.MonthCalendar();
            this.btnListarRecentes = new System.Windows.Forms.Button();
            this.checkListarExcluidos = new System.Windows.Forms.CheckBox();
            this.pnlWorkArea = new System.Windows.Forms.TableLayoutPanel();
            this.grdResultadosDaBusca = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Nome = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.patientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.QuantImagens = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Foto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnImportarSD = new System.Windows.Forms.Button();
            this.btnRestaurarPacientes = new System.Windows.Forms.Button();
            this.btnExcluirPacientes = new System.Windows.Forms.Button();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnLimparSelecionados = new System.Windows.Forms.Button();
            this.lstPacientesMarcados = new System.Windows.Forms.ListBox();
            this.pnlBuscarPaciente.SuspendLayout();
            this.pnlPatientSearchForm.SuspendLayout();
            this.pnlBuscarPorNome.SuspendLayout();
            this.pnlBuscarPorData.SuspendLayout();
            this.pnlWorkArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResultadosDaBusca)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBuscarPaciente
            // 
            this.pnlBuscarPaciente.ColumnCount = 3;
            this.pnlBuscarPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 267F));
            this.pnlBuscarPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBuscarPaciente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 368F));
            this.pnlBuscarPaciente.Controls.Add(this.pnlPatientSearchForm, 2, 0);
            this.pnlBuscarPaciente.Controls.Add(this.pnlWorkArea, 1, 0);
            this.pnlBuscarPaciente.Controls.Add(this.pnlLeft, 0, 0);
            this.pnlBuscarPaciente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBuscarPaciente.Location = new System.Drawing.Point(0, 0);
            this.pnlBuscarPaciente.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBuscarPaciente.Name = "pnlBuscarPaciente";
            this.pnlBuscarPaciente.RowCount = 1;
            this.pnlBuscarPaciente.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlBuscarPaciente.Size = new System.Drawing.Size(1455, 711);
            this.pnlBuscarPaciente.TabIndex = 0;
            // 
            // pnlPatientSearchForm
            // 
            this.pnlPatientSearchForm.BackColor = System.Drawing.Color.Transparent;
            this.pnlPatientSearchForm.ColumnCount = 1;
            this.pnlPatientSearchForm.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlPatientSearchForm.Controls.Add(this.btnSelecionarPacientes, 0, 0);
            this.pnlPatientSearchForm.Controls.Add(this.btnBuscar, 0, 3);
            this.pnlPatientSearchForm.Controls.Add(this.pnlBuscarPorNome, 0, 1);
            this.pnlPatientSearchForm.Controls.Add(this.pnlBuscarPorData, 0, 2);
            this.pnlPatientSearchForm.Controls.Add(this.btnListarRecentes, 0, 4);
            this.pnlPatientSearchForm.Controls.Add(this.checkListarExcluidos, 0, 6);
            this.pnlPatientSearchForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPatientSearchForm.Location = new System.Drawing.Point(1087, 0);
            this.pnlPatientSearchForm.Margin = new System.Windows.Forms.Padding(0);
            this.pnlPatientSearchForm.Name = "pnlPatientSearchForm";
            this.pnlPatientSearchForm.Padding = new System.Windows.Forms.Padding(33, 31, 33, 31);
            this.pnlPatientSearchForm.RowCount = 7;
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlPatientSearchForm.Size = new System.Drawing.Size(368, 711);
            this.pnlPatientSearchForm.TabIndex = 0;
            this.pnlPatientSearchForm.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPatientSearchForm_Paint);
            // 
            // btnSelecionarPacientes
            // 
            this.btnSelecionarPacientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSelecionarPacientes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelecionarPacientes.Location = new System.Drawing.Point(33, 31);
            this.btnSelecionarPacientes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 62);
            this.btnSelecionarPacientes.Name = "btnSelecionarPacientes";
            this.btnSelecionarPacientes.Size = new System.Drawing.Size(307, 49);
            this.btnSelecionarPacientes.TabIndex = 13;
            this.btnSelecionarPacientes.Text = DICOMPrintStudio.Resources.Rotulos.SelecionarPacientes;
            this.btnSelecionarPacientes.UseVisualStyleBackColor = true;
            this.btnSelecionarPacientes.Click += new System.EventHandler(this.btnSelecionarPacientes_Click);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Location = new System.Drawing.Point(33, 465);
            this.btnBuscar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(303, 49);
            this.btnBuscar.TabIndex = 8;
            this.btnBuscar.Text = DICOMPrintStudio.Resources.Rotulos.Buscar;
            this.btnBuscar.UseVisualStyleBackColor = true;
            this.btnBuscar.Click += new System.EventHandler(this.btnBuscar_Click);
            // 
            // pnlBuscarPorNome
            // 
            this.pnlBuscarPorNome.Controls.Add(this.lblBuscarPorNome);
            this.pnlBuscarPorNome.Controls.Add(this.txtBuscarPorNome);
            this.pnlBuscarPorNome.Location = new System.Drawing.Point(33, 142);
            this.pnlBuscarPorNome.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.pnlBuscarPorNome.Name = "pnlBuscarPorNome";
            this.pnlBuscarPorNome.Size = new System.Drawing.Size(303, 55);
            this.pnlBuscarPorNome.TabIndex = 6;
            // 
            // lblBuscarPorNome
            // 
            this.lblBuscarPorNome.AutoSize = true;
            this.lblBuscarPorNome.Location = new System.Drawing.Point(-1, 0);
            this.lblBuscarPorNome.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBuscarPorNome.Name = "lblBuscarPorNome";
            this.lblBuscarPorNome.Size = new System.Drawing.Size(163, 17);
            this.lblBuscarPorNome.TabIndex = 7;
            this.lblBuscarPorNome.Text = DICOMPrintStudio.Resources.Rotulos.BuscarPorNomeOuCodigo;
            // 
            // txtBuscarPorNome
            // 
            this.txtBuscarPorNome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBuscarPorNome.Location = new System.Drawing.Point(0, 20);
            this.txtBuscarPorNome.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.txtBuscarPorNome.Name = "txtBuscarPorNome";
            this.txtBuscarPorNome.Size = new System.Drawing.Size(301, 30);
            this.txtBuscarPorNome.TabIndex = 6;
            this.txtBuscarPorNome.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBuscarPorNome_KeyDown);
            // 
            // pnlBuscarPorData
            // 
            this.pnlBuscarPorData.Controls.Add(this.lblBuscarPorData);
            this.pnlBuscarPorData.Controls.Add(this.calBuscarPorData);
            this.pnlBuscarPorData.Location = new System.Drawing.Point(33, 222);
            this.pnlBuscarPorData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.pnlBuscarPorData.Name = "pnlBuscarPorData";
            this.pnlBuscarPorData.Size = new System.Drawing.Size(303, 218);
            this.pnlBuscarPorData.TabIndex = 7;
            // 
            // lblBuscarPorData
            // 
            this.lblBuscarPorData.AutoSize = true;
            this.lblBuscarPorData.Location = new System.Drawing.Point(-1, 0);
            this.lblBuscarPorData.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBuscarPorData.Name = "lblBuscarPorData";
            this.lblBuscarPorData.Size = new System.Drawing.Size(104, 17);
            this.lblBuscarPorData.TabIndex = 8;
            this.lblBuscarPorData.Text = DICOMPrintStudio.Resources.Rotulos.BuscarPorData;
            // 
            // calBuscarPorData
            // 
            this.calBuscarPorData.Location = new System.Drawing.Point(0, 18);
            this.calBuscarPorData.Margin = new System.Windows.Forms.Padding(0);
            this.calBuscarPorData.Name = "calBuscarPorData";
            this.calBuscarPorData.TabIndex = 6;
            this.calBuscarPorData.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.calBuscarPorData_DateChanged);
            // 
            // btnListarRecentes
            // 
            this.btnListarRecentes.Location = new System.Drawing.Point(33, 539);
            this.btnListarRecentes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.btnListarRecentes.Name = "btnListarRecentes";
            this.btnListarRecentes.Size = new System.Drawing.Size(303, 49);
            this.btnListarRecentes.TabIndex = 9;
            this.btnListarRecentes.Text = DICOMPrintStudio.Resources.Rotulos.ListarRecentes;
            this.btnListarRecentes.UseVisualStyleBackColor = true;
            this.btnListarRecentes.Click += new System.EventHandler(this.btnListarRecentes_Click);
            // 
            // checkListarExcluidos
            // 
            this.checkListarExcluidos.AutoSize = true;
            this.checkListarExcluidos.Location = new System.Drawing.Point(37, 617);
            this.checkListarExcluidos.Margin = new System.Windows.Forms.Padding(4);
            this.checkListarExcluidos.Name = "checkListarExcluidos";
            this.checkListarExcluidos.Size = new System.Drawing.Size(128, 21);
            this.checkListarExcluidos.TabIndex = 10;
            this.checkListarExcluidos.Text = DICOMPrintStudio.Resources.Rotulos.ListarExcluidos;
            this.checkListarExcluidos.UseVisualStyleBackColor = true;
            this.checkListarExcluidos.CheckedChanged += new System.EventHandler(this.checkListarExcluidos_CheckedChanged);
            // 
            // pnlWorkArea
            // 
            this.pnlWorkArea.BackColor = System.Drawing.Color.White;
            this.pnlWorkArea.ColumnCount = 3;
            this.pnlWorkArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.pnlWorkArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.pnlWorkArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.pnlWorkArea.Controls.Add(this.grdResultadosDaBusca, 1, 0);
            this.pnlWorkArea.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.pnlWorkArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWorkArea.Location = new System.Drawing.Point(267, 0);
            this.pnlWorkArea.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.pnlWorkArea.Name = "pnlWorkArea";
            this.pnlWorkArea.RowCount = 2;
            this.pnlWorkArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlWorkArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.pnlWorkArea.Size = new System.Drawing.Size(816, 711);
            this.pnlWorkArea.TabIndex = 1;
            // 
            // grdResultadosDaBusca
            // 
            this.grdResultadosDaBusca.AllowUserToAddRows = false;
            this.grdResultadosDaBusca.AllowUserToDeleteRows = false;
            this.grdResultadosDaBusca.AllowUserToOrderColumns = true;
            this.grdResultadosDaBusca.AllowUserToResizeRows = false;
            this.grdResultadosDaBusca.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdResultadosDaBusca.BackgroundColor = System.Drawing.Color.White;
            this.grdResultadosDaBusca.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdResultadosDaBusca.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdResultadosDaBusca.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.grdResultadosDaBusca.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResultadosDaBusca.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check,
            this.Nome,
            this.Codigo,
            this.Data,
            this.patientId,
            this.QuantImagens,
            this.Foto});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdResultadosDaBusca.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdResultadosDaBusca.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResultadosDaBusca.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdResultadosDaBusca.GridColor = System.Drawing.Color.Silver;
            this.grdResultadosDaBusca.Location = new System.Drawing.Point(81, 37);
            this.grdResultadosDaBusca.Margin = new System.Windows.Forms.Padding(0, 37, 0, 37);
            this.grdResultadosDaBusca.Name = "grdResultadosDaBusca";
            this.grdResultadosDaBusca.RowHeadersVisible = false;
            this.grdResultadosDaBusca.RowTemplate.Height = 32;
            this.grdResultadosDaBusca.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdResultadosDaBusca.Size = new System.Drawing.Size(652, 563);
            this.grdResultadosDaBusca.TabIndex = 4;
            this.grdResultadosDaBusca.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdResultadosDaBusca_CellDoubleClick);
            this.grdResultadosDaBusca.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdResultadosDaBusca_CellMouseClick);
            this.grdResultadosDaBusca.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdResultadosDaBusca_CellMouseLeave);
            this.grdResultadosDaBusca.MouseEnter += new System.EventHandler(this.grdResultadosDaBusca_MouseEnter);
            // 
            // Check
            // 
            this.Check.FillWeight = 29.53722F;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            // 
            // Nome
            // 
            this.Nome.FillWeight = 70.78748F;
            this.Nome.HeaderText = DICOMPrintStudio.Resources.Rotulos.Nome;
            this.Nome.Name = "Nome";
            // 
            // Codigo
            // 
            this.Codigo.FillWeight = 70.78748F;
            this.Codigo.HeaderText = DICOMPrintStudio.Resources.Rotulos.Codigo;
            this.Codigo.Name = "Codigo";
            // 
            // Data
            // 
            this.Data.HeaderText = DICOMPrintStudio.Resources.Rotulos.Data;
            this.Data.Name = "Data";
            // 
            // patientId
            // 
            this.patientId.HeaderText = "Id";
            this.patientId.Name = "patientId";
            this.patientId.Visible = false;
            // 
            // QuantImagens
            // 
            this.QuantImagens.HeaderText = DICOMPrintStudio.Resources.Rotulos.Imagens;
            this.QuantImagens.Name = "QuantImagens";
            // 
            // Foto
            // 
            this.Foto.HeaderText = "Foto";
            this.Foto.Name = "Foto";
            this.Foto.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.pnlWorkArea.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.btnImportarSD, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRestaurarPacientes, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnExcluirPacientes, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(4, 641);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(808, 66);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // btnImportarSD
            // 
            this.btnImportarSD.Location = new System.Drawing.Point(202, 0);
            this.btnImportarSD.Margin = new System.Windows.Forms.Padding(0, 0, 27, 18);
            this.btnImportarSD.Name = "btnImportarSD";
            this.btnImportarSD.Size = new System.Drawing.Size(175, 48);
            this.btnImportarSD.TabIndex = 17;
            this.btnImportarSD.Text = DICOMPrintStudio.Resources.Rotulos.ImportarDeSD;
            this.btnImportarSD.UseVisualStyleBackColor = true;
            this.btnImportarSD.Click += new System.EventHandler(this.btnImportarSD_Click);
            // 
            // btnRestaurarPacientes
            // 
            this.btnRestaurarPacientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRestaurarPacientes.Location = new System.Drawing.Point(404, 0);
            this.btnRestaurarPacientes.Margin = new System.Windows.Forms.Padding(0, 0, 27, 18);
            this.btnRestaurarPacientes.Name = "btnRestaurarPacientes";
            this.btnRestaurarPacientes.Size = new System.Drawing.Size(175, 48);
            this.btnRestaurarPacientes.TabIndex = 16;
            this.btnRestaurarPacientes.Text = "Restore Patients";
            this.btnRestaurarPacientes.UseVisualStyleBackColor = true;
            this.btnRestaurarPacientes.Visible = false;
            this.btnRestaurarPacientes.Click += new System.EventHandler(this.btnRestaurarPacientes_Click);
            // 
            // btnExcluirPacientes
            // 
            this.btnExcluirPacientes.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnExcluirPacientes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExcluirPacientes.Location = new System.Drawing.Point(606, 0);
            this.btnExcluirPacientes.Margin = new System.Windows.Forms.Padding(0, 0, 27, 18);
            this.btnExcluirPacientes.Name = "btnExcluirPacientes";
            this.btnExcluirPacientes.Size = new System.Drawing.Size(175, 48);
            this.btnExcluirPacientes.TabIndex = 15;
            this.btnExcluirPacientes.Text = DICOMPrintStudio.Resources.Rotulos.ExclirPacientes;
            this.btnExcluirPacientes.UseVisualStyleBackColor = true;
            this.btnExcluirPacientes.Click += new System.EventHandler(this.btnExcluirPacientes_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.Controls.Add(this.tableLayoutPanel2);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.pnlLeft.Size = new System.Drawing.Size(263, 711);
            this.pnlLeft.TabIndex = 2;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.btnLimparSelecionados, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lstPacientesMarcados, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 12);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(237, 687);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnLimparSelecionados
            // 
            this.btnLimparSelecionados.Location = new System.Drawing.Point(0, 131);
            this.btnLimparSelecionados.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
            this.btnLimparSelecionados.Name = "btnLimparSelecionados";
            this.btnLimparSelecionados.Size = new System.Drawing.Size(236, 49);
            this.btnLimparSelecionados.TabIndex = 14;
            this.btnLimparSelecionados.Text = "Clear Selection";
            this.btnLimparSelecionados.UseVisualStyleBackColor = true;
            this.btnLimparSelecionados.Visible = false;
            this.btnLimparSelecionados.Click += new System.EventHandler(this.btnLimparSelecionados_Click);
            // 
            // lstPacientesMarcados
            // 
            this.lstPacientesMarcados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstPacientesMarcados.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lstPacientesMarcados.FormattingEnabled = true;
            this.lstPacientesMarcados.ItemHeight = 25;
            this.lstPacientesMarcados.Location = new System.Drawing.Point(0, 0);
            this.lstPacientesMarcados.Margin = new System.Windows.Forms.Padding(0, 0, 0, 31);
            this.lstPacientesMarcados.Name = "lstPacientesMarcados";
            this.lstPacientesMarcados.Size = new System.Drawing.Size(236, 100);
            this.lstPacientesMarcados.Sorted = true;
            this.lstPacientesMarcados.TabIndex = 13;
            // 
            // ctrlBuscarPaciente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBuscarPaciente);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ctrlBuscarPaciente";
            this.Size = new System.Drawing.Size(1455, 711);
            this.pnlBuscarPaciente.ResumeLayout(false);
            this.pnlPatientSearchForm.ResumeLayout(false);
            this.pnlPatientSearchForm.PerformLayout();
            this.pnlBuscarPorNome.ResumeLayout(false);
            this.pnlBuscarPorNome.PerformLayout();
            this.pnlBuscarPorData.ResumeLayout(false);
            this.pnlBuscarPorData.PerformLayout();
            this.pnlWorkArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdResultadosDaBusca)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
