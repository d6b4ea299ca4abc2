namespace DICOMPrintStudio.Controls
{
	partial class ctrlImagens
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
			this.pnlEditarImagens = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRight = new System.Windows.Forms.TableLayoutPanel();
			this.pnlListarImagens = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lstPacientesSelecionados = new System.Windows.Forms.ListBox();
			this.pnlEditarImagensTools = new System.Windows.Forms.TableLayoutPanel();
			this.toolsFiltros = new System.Windows.Forms.ToolStrip();
			this.btnFiltroUnsharpMask = new System.Windows.Forms.ToolStripButton();
			this.btnFiltroSuavizar = new System.Windows.Forms.ToolStripButton();
			this.btnFiltroNitidez = new System.Windows.Forms.ToolStripButton();
			this.btnFiltroInverter = new System.Windows.Forms.ToolStripButton();
			this.btnFiltroEqualizacao = new System.Windows.Forms.ToolStripButton();
			this.btnFiltroHeatmap = new System.Windows.Forms.ToolStripButton();
			this.pnlBrilho = new System.Windows.Forms.Panel();
			this.btnMaisBrilho = new System.Windows.Forms.Button();
			this.btnMenosBrilho = new System.Windows.Forms.Button();
			this.numBrilho = new System.Windows.Forms.NumericUpDown();
			this.lblBrilho = new System.Windows.Forms.Label();
			this.brightnessTrackBar = new System.Windows.Forms.TrackBar();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblNomeDaImagem = new System.Windows.Forms.Label();
			this.txtTitulo = new System.Windows.Forms.TextBox();
			this.lblInfoDaImagem = new System.Windows.Forms.Label();
			this.pnlGamma = new System.Windows.Forms.Panel();
			this.btnMaisGamma = new System.Windows.Forms.Button();
			this.btnMenosGamma = new System.Windows.Forms.Button();
			this.numGamma = new System.Windows.Forms.NumericUpDown();
			this.lblGamma = new System.Windows.Forms.Label();
			this.gammaTrackBar = new System.Windows.Forms.TrackBar();
			this.toolsImage = new System.Windows.Forms.ToolStrip();
			this.btnEscanear = new System.Windows.Forms.ToolStripButton();
			this.btnImportar = new System.Windows.Forms.ToolStripButton();
			this.btnExportar = new System.Windows.Forms.ToolStripButton();
			this.btnSalvar = new System.Windows.Forms.ToolStripButton();
			this.btnRestaurarOriginal = new System.Windows.Forms.ToolStripButton();
			this.btnExcluir = new System.Windows.Forms.ToolStripButton();
			this.btnRotacionarAntiHorario = new System.Windows.Forms.ToolStripButton();
			this.btnRotacionarHorario = new System.Windows.Forms.ToolStripButton();
			this.btnEspelhar = new System.Windows.Forms.ToolStripButton();
			this.btnDuplicar = new System.Windows.Forms.ToolStripButton();
			this.btnZoom = new System.Windows.Forms.ToolStripButton();
			this.pnlContraste = new System.Windows.Forms.Panel();
			this.btnMaisContraste = new System.Windows.Forms.Button();
			this.btnMenosContraste = new System.Windows.Forms.Button();
			this.numContraste = new System.Windows.Forms.NumericUpDown();
			this.lblContraste = new System.Windows.Forms.Label();
			this.contrastTrackBar = new System.Windows.Forms.TrackBar();
			this.pnlImageArea = new System.Windows.Forms.Panel();
			this.picImagemSelecionada = new System.Windows.Forms.PictureBox();
			this.pnlEditarImagens.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlEditarImagensTools.SuspendLayout();
			this.toolsFiltros.SuspendLayout();
			this.pnlBrilho.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBrilho)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).BeginInit();
			this.panel2.SuspendLayout();
			this.pnlGamma.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numGamma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gammaTrackBar)).BeginInit();
			this.toolsImage.SuspendLayout();
			this.pnlContraste.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numContraste)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).BeginInit();
			this.pnlImageArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picImagemSelecionada)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlEditarImagens
			// 
			this.pnlEditarImagens.BackColor = System.Drawing.SystemColors.Control;
			this.pnlEditarImagens.ColumnCount = 3;
			this.pnlEditarImagens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 267F));
			this.pnlEditarImagens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlEditarImagens.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 368F));
			this.pnlEditarImagens.Controls.Add(this.pnlRight, 0, 0);
			this.pnlEditarImagens.Controls.Add(this.pnlEditarImagensTools, 2, 0);
			this.pnlEditarImagens.Controls.Add(this.pnlImageArea, 1, 0);
			this.pnlEditarImagens.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditarImagens.Location = new System.Drawing.Point(0, 0);
			this.pnlEditarImagens.Margin = new System.Windows.Forms.Padding(0);
			this.pnlEditarImagens.Name = "pnlEditarImagens";
			this.pnlEditarImagens.RowCount = 1;
			this.pnlEditarImagens.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlEditarImagens.Size = new System.Drawing.Size(1353, 991);
			this.pnlEditarImagens.TabIndex = 0;
			// 
			// pnlRight
			// 
			this.pnlRight.ColumnCount = 1;
			this.pnlRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlRight.Controls.Add(this.pnlListarImagens, 0, 1);
			this.pnlRight.Controls.Add(this.panel1, 0, 0);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(0, 0);
			this.pnlRight.Margin = new System.Windows.Forms.Padding(0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.RowCount = 2;
			this.pnlRight.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.pnlRight.Size = new System.Drawing.Size(267, 991);
			this.pnlRight.TabIndex = 2;
			// 
			// pnlListarImagens
			// 
			this.pnlListarImagens.AutoScroll = true;
			this.pnlListarImagens.BackColor = System.Drawing.Color.White;
			this.pnlListarImagens.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlListarImagens.Location = new System.Drawing.Point(0, 123);
			this.pnlListarImagens.Margin = new System.Windows.Forms.Padding(0);
			this.pnlListarImagens.Name = "pnlListarImagens";
			this.pnlListarImagens.Size = new System.Drawing.Size(267, 868);
			this.pnlListarImagens.TabIndex = 14;
			this.pnlListarImagens.MouseEnter += new System.EventHandler(this.pnlListarImagens_MouseEnter);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.lstPacientesSelecionados);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
			this.panel1.Size = new System.Drawing.Size(267, 123);
			this.panel1.TabIndex = 15;
			// 
			// lstPacientesSelecionados
			// 
			this.lstPacientesSelecionados.BackColor = System.Drawing.Color.White;
			this.lstPacientesSelecionados.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstPacientesSelecionados.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstPacientesSelecionados.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lstPacientesSelecionados.FormattingEnabled = true;
			this.lstPacientesSelecionados.ItemHeight = 25;
			this.lstPacientesSelecionados.Location = new System.Drawing.Point(13, 12);
			this.lstPacientesSelecionados.Margin = new System.Windows.Forms.Padding(0);
			this.lstPacientesSelecionados.Name = "lstPacientesSelecionados";
			this.lstPacientesSelecionados.Size = new System.Drawing.Size(241, 100);
			this.lstPacientesSelecionados.TabIndex = 13;
			this.lstPacientesSelecionados.SelectedIndexChanged += new System.EventHandler(this.lstPacientesSelecionados_SelectedIndexChanged);
			// 
			// pnlEditarImagensTools
			// 
			this.pnlEditarImagensTools.AutoScroll = true;
			this.pnlEditarImagensTools.BackColor = System.Drawing.Color.White;
			this.pnlEditarImagensTools.ColumnCount = 1;
			this.pnlEditarImagensTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlEditarImagensTools.Controls.Add(this.toolsFiltros, 0, 2);
			this.pnlEditarImagensTools.Controls.Add(this.pnlBrilho, 0, 4);
			this.pnlEditarImagensTools.Controls.Add(this.panel2, 0, 0);
			this.pnlEditarImagensTools.Controls.Add(this.pnlGamma, 0, 3);
			this.pnlEditarImagensTools.Controls.Add(this.toolsImage, 0, 1);
			this.pnlEditarImagensTools.Controls.Add(this.pnlContraste, 0, 5);
			this.pnlEditarImagensTools.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditarImagensTools.Location = new System.Drawing.Point(985, 0);
			this.pnlEditarImagensTools.Margin = new System.Windows.Forms.Padding(0);
			this.pnlEditarImagensTools.Name = "pnlEditarImagensTools";
			this.pnlEditarImagensTools.Padding = new System.Windows.Forms.Padding(33, 31, 33, 31);
			this.pnlEditarImagensTools.RowCount = 7;
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.pnlEditarImagensTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.pnlEditarImagensTools.Size = new System.Drawing.Size(368, 991);
			this.pnlEditarImagensTools.TabIndex = 0;
			// 
			// toolsFiltros
			// 
			this.toolsFiltros.BackColor = System.Drawing.Color.Transparent;
			this.toolsFiltros.ImageScalingSize = new System.Drawing.Size(70, 70);
			this.toolsFiltros.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnFiltroUnsharpMask,
			this.btnFiltroSuavizar,
			this.btnFiltroNitidez,
			this.btnFiltroInverter,
			this.btnFiltroEqualizacao,
			this.btnFiltroHeatmap});
			this.toolsFiltros.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolsFiltros.Location = new System.Drawing.Point(33, 340);
			this.toolsFiltros.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
			this.toolsFiltros.Name = "toolsFiltros";
			this.toolsFiltros.Size = new System.Drawing.Size(302, 124);
			this.toolsFiltros.TabIndex = 24;
			this.toolsFiltros.Text = "toolStrip1";
			// 
			// btnFiltroUnsharpMask
			// 
			this.btnFiltroUnsharpMask.AutoSize = false;
			this.btnFiltroUnsharpMask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroUnsharpMask.Image = DICOMPSResources.unsharp_tool;
			this.btnFiltroUnsharpMask.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroUnsharpMask.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroUnsharpMask.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroUnsharpMask.Name = "btnFiltroUnsharpMask";
			this.btnFiltroUnsharpMask.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroUnsharpMask.Text = DICOMPrintStudio.Resources.Rotulos.Realca;
			this.btnFiltroUnsharpMask.Click += new System.EventHandler(this.btnFiltroUnsharpMask_Click);
			// 
			// btnFiltroSuavizar
			// 
			this.btnFiltroSuavizar.AutoSize = false;
			this.btnFiltroSuavizar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroSuavizar.Image = DICOMPSResources.blur_tool;
			this.btnFiltroSuavizar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroSuavizar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroSuavizar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroSuavizar.Name = "btnFiltroSuavizar";
			this.btnFiltroSuavizar.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroSuavizar.Text = DICOMPrintStudio.Resources.Rotulos.Suaviza;
			this.btnFiltroSuavizar.Click += new System.EventHandler(this.btnSuavizar_Click);
			// 
			// btnFiltroNitidez
			// 
			this.btnFiltroNitidez.AutoSize = false;
			this.btnFiltroNitidez.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroNitidez.Image = DICOMPSResources.sharpen_tool;
			this.btnFiltroNitidez.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroNitidez.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroNitidez.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroNitidez.Name = "btnFiltroNitidez";
			this.btnFiltroNitidez.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroNitidez.Text = DICOMPrintStudio.Resources.Rotulos.Nitidez;
			this.btnFiltroNitidez.Click += new System.EventHandler(this.btnNitidez_Click);
			// 
			// btnFiltroInverter
			// 
			this.btnFiltroInverter.AutoSize = false;
			this.btnFiltroInverter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroInverter.Image = DICOMPSResources.invert_tool;
			this.btnFiltroInverter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroInverter.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroInverter.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroInverter.Name = "btnFiltroInverter";
			this.btnFiltroInverter.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroInverter.Text = DICOMPrintStudio.Resources.Rotulos.Inverte;
			this.btnFiltroInverter.Click += new System.EventHandler(this.btnFiltroInverter_Click);
			// 
			// btnFiltroEqualizacao
			// 
			this.btnFiltroEqualizacao.AutoSize = false;
			this.btnFiltroEqualizacao.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroEqualizacao.Image = DICOMPSResources.equalize_tool;
			this.btnFiltroEqualizacao.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroEqualizacao.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroEqualizacao.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroEqualizacao.Name = "btnFiltroEqualizacao";
			this.btnFiltroEqualizacao.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroEqualizacao.Text = DICOMPrintStudio.Resources.Rotulos.Equaliza;
			this.btnFiltroEqualizacao.Click += new System.EventHandler(this.btnFiltroEqualizacao_Click);
			// 
			// btnFiltroHeatmap
			// 
			this.btnFiltroHeatmap.AutoSize = false;
			this.btnFiltroHeatmap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFiltroHeatmap.Image = DICOMPSResources.heatmap_tool;
			this.btnFiltroHeatmap.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnFiltroHeatmap.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFiltroHeatmap.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnFiltroHeatmap.Name = "btnFiltroHeatmap";
			this.btnFiltroHeatmap.Size = new System.Drawing.Size(50, 50);
			this.btnFiltroHeatmap.Text = "Colorize";
			this.btnFiltroHeatmap.Click += new System.EventHandler(this.btnFiltroHeatmap_Click);
			// 
			// pnlBrilho
			// 
			this.pnlBrilho.Controls.Add(this.btnMaisBrilho);
			this.pnlBrilho.Controls.Add(this.btnMenosBrilho);
			this.pnlBrilho.Controls.Add(this.numBrilho);
			this.pnlBrilho.Controls.Add(this.lblBrilho);
			this.pnlBrilho.Controls.Add(this.brightnessTrackBar);
			this.pnlBrilho.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBrilho.Location = new System.Drawing.Point(33, 587);
			this.pnlBrilho.Margin = new System.Windows.Forms.Padding(0);
			this.pnlBrilho.Name = "pnlBrilho";
			this.pnlBrilho.Size = new System.Drawing.Size(302, 98);
			this.pnlBrilho.TabIndex = 16;
			// 
			// btnMaisBrilho
			// 
			this.btnMaisBrilho.Image = DICOMPSResources.mais;
			this.btnMaisBrilho.Location = new System.Drawing.Point(268, 34);
			this.btnMaisBrilho.Margin = new System.Windows.Forms.Padding(4);
			this.btnMaisBrilho.Name = "btnMaisBrilho";
			this.btnMaisBrilho.Size = new System.Drawing.Size(33, 31);
			this.btnMaisBrilho.TabIndex = 14;
			this.btnMaisBrilho.Text = "+";
			this.btnMaisBrilho.Click += new System.EventHandler(this.btnMaisBrilho_Click);
			// 
			// btnMenosBrilho
			// 
			this.btnMenosBrilho.Image = DICOMPSResources.menos;
			this.btnMenosBrilho.Location = new System.Drawing.Point(0, 34);
			this.btnMenosBrilho.Margin = new System.Windows.Forms.Padding(4);
			this.btnMenosBrilho.Name = "btnMenosBrilho";
			this.btnMenosBrilho.Size = new System.Drawing.Size(33, 31);
			this.btnMenosBrilho.TabIndex = 13;
			this.btnMenosBrilho.Text = "-";
			this.btnMenosBrilho.Click += new System.EventHandler(this.btnMenosBrilho_Click);
			// 
			// numBrilho
			// 
			this.numBrilho.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numBrilho.Increment = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numBrilho.Location = new System.Drawing.Point(111, 2);
			this.numBrilho.Margin = new System.Windows.Forms.Padding(4);
			this.numBrilho.Maximum = new decimal(new int[] {
			150,
			0,
			0,
			0});
			this.numBrilho.Minimum = new decimal(new int[] {
			150,
			0,
			0,
			-2147483648});
			this.numBrilho.Name = "numBrilho";
			this.numBrilho.Size = new System.Drawing.Size(83, 29);
			this.numBrilho.TabIndex = 12;
			this.numBrilho.ValueChanged += new System.EventHandler(this.numBrilho_ValueChanged);
			// 
			// lblBrilho
			// 
			this.lblBrilho.Location = new System.Drawing.Point(4, 7);
			this.lblBrilho.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblBrilho.Name = "lblBrilho";
			this.lblBrilho.Size = new System.Drawing.Size(117, 18);
			this.lblBrilho.TabIndex = 11;
			this.lblBrilho.Text = "Brilho";
			// 
			// brightnessTrackBar
			// 
			this.brightnessTrackBar.LargeChange = 10;
			this.brightnessTrackBar.Location = new System.Drawing.Point(32, 39);
			this.brightnessTrackBar.Margin = new System.Windows.Forms.Padding(4);
			this.brightnessTrackBar.Maximum = 150;
			this.brightnessTrackBar.Minimum = -150;
			this.brightnessTrackBar.Name = "brightnessTrackBar";
			this.brightnessTrackBar.Size = new System.Drawing.Size(239, 56);
			this.brightnessTrackBar.SmallChange = 5;
			this.brightnessTrackBar.TabIndex = 9;
			this.brightnessTrackBar.TickFrequency = 20;
			this.brightnessTrackBar.ValueChanged += new System.EventHandler(this.brightnessTrackBar_ValueChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblNomeDaImagem);
			this.panel2.Controls.Add(this.txtTitulo);
			this.panel2.Controls.Add(this.lblInfoDaImagem);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(33, 31);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(302, 98);
			this.panel2.TabIndex = 0;
			// 
			// lblNomeDaImagem
			// 
			this.lblNomeDaImagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblNomeDaImagem.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.lblNomeDaImagem.Location = new System.Drawing.Point(12, 41);
			this.lblNomeDaImagem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblNomeDaImagem.Name = "lblNomeDaImagem";
			this.lblNomeDaImagem.Size = new System.Drawing.Size(293, 25);
			this.lblNomeDaImagem.TabIndex = 35;
			this.lblNomeDaImagem.Text = "##############";
			this.lblNomeDaImagem.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtTitulo
			// 
			this.txtTitulo.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtTitulo.Location = new System.Drawing.Point(0, 0);
			this.txtTitulo.Margin = new System.Windows.Forms.Padding(4);
			this.txtTitulo.Name = "txtTitulo";
			this.txtTitulo.Size = new System.Drawing.Size(302, 30);
			this.txtTitulo.TabIndex = 34;
			// 
			// lblInfoDaImagem
			// 
			this.lblInfoDaImagem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblInfoDaImagem.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.lblInfoDaImagem.Location = new System.Drawing.Point(4, 68);
			this.lblInfoDaImagem.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblInfoDaImagem.Name = "lblInfoDaImagem";
			this.lblInfoDaImagem.Size = new System.Drawing.Size(301, 25);
			this.lblInfoDaImagem.TabIndex = 1;
			this.lblInfoDaImagem.Text = "00/00/0000";
			this.lblInfoDaImagem.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pnlGamma
			// 
			this.pnlGamma.Controls.Add(this.btnMaisGamma);
			this.pnlGamma.Controls.Add(this.btnMenosGamma);
			this.pnlGamma.Controls.Add(this.numGamma);
			this.pnlGamma.Controls.Add(this.lblGamma);
			this.pnlGamma.Controls.Add(this.gammaTrackBar);
			this.pnlGamma.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlGamma.Location = new System.Drawing.Point(33, 489);
			this.pnlGamma.Margin = new System.Windows.Forms.Padding(0);
			this.pnlGamma.Name = "pnlGamma";
			this.pnlGamma.Size = new System.Drawing.Size(302, 98);
			this.pnlGamma.TabIndex = 15;
			// 
			// btnMaisGamma
			// 
			this.btnMaisGamma.Image = DICOMPSResources.mais;
			this.btnMaisGamma.Location = new System.Drawing.Point(268, 36);
			this.btnMaisGamma.Margin = new System.Windows.Forms.Padding(4);
			this.btnMaisGamma.Name = "btnMaisGamma";
			this.btnMaisGamma.Size = new System.Drawing.Size(33, 31);
			this.btnMaisGamma.TabIndex = 11;
			this.btnMaisGamma.Text = "+";
			this.btnMaisGamma.Click += new System.EventHandler(this.btnMaisGamma_Click);
			// 
			// btnMenosGamma
			// 
			this.btnMenosGamma.Image = DICOMPSResources.menos;
			this.btnMenosGamma.Location = new System.Drawing.Point(0, 36);
			this.btnMenosGamma.Margin = new System.Windows.Forms.Padding(4);
			this.btnMenosGamma.Name = "btnMenosGamma";
			this.btnMenosGamma.Size = new System.Drawing.Size(33, 31);
			this.btnMenosGamma.TabIndex = 10;
			this.btnMenosGamma.Text = "-";
			this.btnMenosGamma.Click += new System.EventHandler(this.btnMenosGamma_Click);
			// 
			// numGamma
			// 
			this.numGamma.DecimalPlaces = 2;
			this.numGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numGamma.Increment = new decimal(new int[] {
			5,
			0,
			0,
			131072});
			this.numGamma.Location = new System.Drawing.Point(111, 2);
			this.numGamma.Margin = new System.Windows.Forms.Padding(4);
			this.numGamma.Maximum = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numGamma.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numGamma.Name = "numGamma";
			this.numGamma.Size = new System.Drawing.Size(83, 29);
			this.numGamma.TabIndex = 9;
			this.numGamma.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numGamma.ValueChanged += new System.EventHandler(this.numGamma_ValueChanged);
			// 
			// lblGamma
			// 
			this.lblGamma.Location = new System.Drawing.Point(4, 9);
			this.lblGamma.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblGamma.Name = "lblGamma";
			this.lblGamma.Size = new System.Drawing.Size(107, 18);
			this.lblGamma.TabIndex = 7;
			this.lblGamma.Text = "Gamma";
			// 
			// gammaTrackBar
			// 
			this.gammaTrackBar.LargeChange = 50;
			this.gammaTrackBar.Location = new System.Drawing.Point(32, 38);
			this.gammaTrackBar.Margin = new System.Windows.Forms.Padding(4);
			this.gammaTrackBar.Maximum = 500;
			this.gammaTrackBar.Minimum = 10;
			this.gammaTrackBar.Name = "gammaTrackBar";
			this.gammaTrackBar.Size = new System.Drawing.Size(239, 56);
			this.gammaTrackBar.SmallChange = 5;
			this.gammaTrackBar.TabIndex = 6;
			this.gammaTrackBar.TickFrequency = 30;
			this.gammaTrackBar.Value = 50;
			this.gammaTrackBar.ValueChanged += new System.EventHandler(this.gammaTrackBar_ValueChanged);
			// 
			// toolsImage
			// 
			this.toolsImage.BackColor = System.Drawing.Color.Transparent;
			this.toolsImage.ImageScalingSize = new System.Drawing.Size(70, 70);
			this.toolsImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnEscanear,
			this.btnImportar,
			this.btnExportar,
			this.btnSalvar,
			this.btnRestaurarOriginal,
			this.btnExcluir,
			this.btnRotacionarAntiHorario,
			this.btnRotacionarHorario,
			this.btnEspelhar,
			this.btnDuplicar,
			this.btnZoom});
			this.toolsImage.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolsImage.Location = new System.Drawing.Point(33, 129);
			this.toolsImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
			this.toolsImage.Name = "toolsImage";
			this.toolsImage.Size = new System.Drawing.Size(302, 186);
			this.toolsImage.TabIndex = 17;
			this.toolsImage.Text = "toolStrip1";
			// 
			// btnEscanear
			// 
			this.btnEscanear.AutoSize = false;
			this.btnEscanear.CheckOnClick = true;
			this.btnEscanear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEscanear.Image = DICOMPSResources.scanTool;
			this.btnEscanear.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnEscanear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEscanear.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnEscanear.Name = "btnEscanear";
			this.btnEscanear.Size = new System.Drawing.Size(50, 50);
			this.btnEscanear.Text = DICOMPrintStudio.Resources.Rotulos.Escanear;
			this.btnEscanear.Click += new System.EventHandler(this.btnEscanear_Click);
			// 
			// btnImportar
			// 
			this.btnImportar.AutoSize = false;
			this.btnImportar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnImportar.Image = DICOMPSResources.open_tool;
			this.btnImportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnImportar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnImportar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnImportar.Name = "btnImportar";
			this.btnImportar.Size = new System.Drawing.Size(50, 50);
			this.btnImportar.Text = DICOMPrintStudio.Resources.Rotulos.Importar;
			this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
			// 
			// btnExportar
			// 
			this.btnExportar.AutoSize = false;
			this.btnExportar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExportar.Image = DICOMPSResources.exportar;
			this.btnExportar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnExportar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExportar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnExportar.Name = "btnExportar";
			this.btnExportar.Size = new System.Drawing.Size(50, 50);
			this.btnExportar.Text = DICOMPrintStudio.Resources.Rotulos.Exportar;
			this.btnExportar.ToolTipText = "Exportar imagens";
			this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
			// 
			// btnSalvar
			// 
			this.btnSalvar.AutoSize = false;
			this.btnSalvar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSalvar.Image = DICOMPSResources.btnSaveTool;
			this.btnSalvar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnSalvar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSalvar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnSalvar.Name = "btnSalvar";
			this.btnSalvar.Size = new System.Drawing.Size(50, 50);
			this.btnSalvar.Text = DICOMPrintStudio.Resources.Rotulos.Salvar;
			this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
			// 
			// btnRestaurarOriginal
			// 
			this.btnRestaurarOriginal.AutoSize = false;
			this.btnRestaurarOriginal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRestaurarOriginal.Image = DICOMPSResources.reload;
			this.btnRestaurarOriginal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRestaurarOriginal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRestaurarOriginal.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnRestaurarOriginal.Name = "btnRestaurarOriginal";
			this.btnRestaurarOriginal.Size = new System.Drawing.Size(50, 50);
			this.btnRestaurarOriginal.Text = DICOMPrintStudio.Resources.Rotulos.Original;
			this.btnRestaurarOriginal.Click += new System.EventHandler(this.btnRestaurarOriginal_Click);
			// 
			// btnExcluir
			// 
			this.btnExcluir.AutoSize = false;
			this.btnExcluir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExcluir.Image = DICOMPSResources.btnDeleteImage;
			this.btnExcluir.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnExcluir.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExcluir.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnExcluir.Name = "btnExcluir";
			this.btnExcluir.Size = new System.Drawing.Size(50, 50);
			this.btnExcluir.Text = DICOMPrintStudio.Resources.Rotulos.Excluir;
			this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
			// 
			// btnRotacionarAntiHorario
			// 
			this.btnRotacionarAntiHorario.AutoSize = false;
			this.btnRotacionarAntiHorario.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRotacionarAntiHorario.Image = DICOMPSResources.btnRotate_ccw;
			this.btnRotacionarAntiHorario.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRotacionarAntiHorario.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRotacionarAntiHorario.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnRotacionarAntiHorario.Name = "btnRotacionarAntiHorario";
			this.btnRotacionarAntiHorario.Size = new System.Drawing.Size(50, 50);
			this.btnRotacionarAntiHorario.Text = DICOMPrintStudio.Resources.Rotulos.Girar;
			this.btnRotacionarAntiHorario.Click += new System.EventHandler(this.btnRotacionarAntiHorario_Click);
			// 
			// btnRotacionarHorario
			// 
			this.btnRotacionarHorario.AutoSize = false;
			this.btnRotacionarHorario.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRotacionarHorario.Image = DICOMPSResources.btnRotate;
			this.btnRotacionarHorario.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnRotacionarHorario.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRotacionarHorario.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnRotacionarHorario.Name = "btnRotacionarHorario";
			this.btnRotacionarHorario.Size = new System.Drawing.Size(50, 50);
			this.btnRotacionarHorario.Text = DICOMPrintStudio.Resources.Rotulos.Girar;
			this.btnRotacionarHorario.Click += new System.EventHandler(this.btnRotacionarHorario_Click);
			// 
			// btnEspelhar
			// 
			this.btnEspelhar.AutoSize = false;
			this.btnEspelhar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEspelhar.Image = DICOMPSResources.flip;
			this.btnEspelhar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnEspelhar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEspelhar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnEspelhar.Name = "btnEspelhar";
			this.btnEspelhar.Size = new System.Drawing.Size(50, 50);
			this.btnEspelhar.Text = DICOMPrintStudio.Resources.Rotulos.Espelhar;
			this.btnEspelhar.Click += new System.EventHandler(this.btnEspelhar_Click);
			// 
			// btnDuplicar
			// 
			this.btnDuplicar.AutoSize = false;
			this.btnDuplicar.BackColor = System.Drawing.Color.Transparent;
			this.btnDuplicar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDuplicar.Image = DICOMPSResources.duplicate;
			this.btnDuplicar.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnDuplicar.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDuplicar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnDuplicar.Name = "btnDuplicar";
			this.btnDuplicar.Size = new System.Drawing.Size(50, 50);
			this.btnDuplicar.Text = DICOMPrintStudio.Resources.Rotulos.Duplicar;
			this.btnDuplicar.Click += new System.EventHandler(this.btnDuplicar_Click);
			// 
			// btnZoom
			// 
			this.btnZoom.AutoSize = false;
			this.btnZoom.BackColor = System.Drawing.Color.Transparent;
			this.btnZoom.CheckOnClick = true;
			this.btnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnZoom.Image = DICOMPSResources.zoom_tool;
			this.btnZoom.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.btnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoom.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.Size = new System.Drawing.Size(50, 50);
			this.btnZoom.Text = DICOMPrintStudio.Resources.Rotulos.Zoom;
			this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
			// 
			// pnlContraste
			// 
			this.pnlContraste.Controls.Add(this.btnMaisContraste);
			this.pnlContraste.Controls.Add(this.btnMenosContraste);
			this.pnlContraste.Controls.Add(this.numContraste);
			this.pnlContraste.Controls.Add(this.lblContraste);
			this.pnlContraste.Controls.Add(this.contrastTrackBar);
			this.pnlContraste.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlContraste.Location = new System.Drawing.Point(33, 685);
			this.pnlContraste.Margin = new System.Windows.Forms.Padding(0, 0, 0, 25);
			this.pnlContraste.Name = "pnlContraste";
			this.pnlContraste.Size = new System.Drawing.Size(302, 98);
			this.pnlContraste.TabIndex = 19;
			// 
			// btnMaisContraste
			// 
			this.btnMaisContraste.Image = DICOMPSResources.mais;
			this.btnMaisContraste.Location = new System.Drawing.Point(268, 34);
			this.btnMaisContraste.Margin = new System.Windows.Forms.Padding(4);
			this.btnMaisContraste.Name = "btnMaisContraste";
			this.btnMaisContraste.Size = new System.Drawing.Size(33, 31);
			this.btnMaisContraste.TabIndex = 17;
			this.btnMaisContraste.Text = "+";
			this.btnMaisContraste.Click += new System.EventHandler(this.btnMaisContraste_Click);
			// 
			// btnMenosContraste
			// 
			this.btnMenosContraste.Image = DICOMPSResources.menos;
			this.btnMenosContraste.Location = new System.Drawing.Point(0, 34);
			this.btnMenosContraste.Margin = new System.Windows.Forms.Padding(4);
			this.btnMenosContraste.Name = "btnMenosContraste";
			this.btnMenosContraste.Size = new System.Drawing.Size(33, 31);
			this.btnMenosContraste.TabIndex = 16;
			this.btnMenosContraste.Text = "-";
			this.btnMenosContraste.Click += new System.EventHandler(this.btnMenosContraste_Click);
			// 
			// numContraste
			// 
			this.numContraste.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numContraste.Increment = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numContraste.Location = new System.Drawing.Point(111, 2);
			this.numContraste.Margin = new System.Windows.Forms.Padding(4);
			this.numContraste.Maximum = new decimal(new int[] {
			150,
			0,
			0,
			0});
			this.numContraste.Minimum = new decimal(new int[] {
			150,
			0,
			0,
			-2147483648});
			this.numContraste.Name = "numContraste";
			this.numContraste.Size = new System.Drawing.Size(83, 29);
			this.numContraste.TabIndex = 15;
			this.numContraste.ValueChanged += new System.EventHandler(this.numContraste_ValueChanged);
			// 
			// lblContraste
			// 
			this.lblContraste.Location = new System.Drawing.Point(7, 7);
			this.lblContraste.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblContraste.Name = "lblContraste";
			this.lblContraste.Size = new System.Drawing.Size(117, 18);
			this.lblContraste.TabIndex = 14;
			this.lblContraste.Text = "Contraste";
			// 
			// contrastTrackBar
			// 
			this.contrastTrackBar.LargeChange = 10;
			this.contrastTrackBar.Location = new System.Drawing.Point(32, 39);
			this.contrastTrackBar.Margin = new System.Windows.Forms.Padding(4);
			this.contrastTrackBar.Maximum = 150;
			this.contrastTrackBar.Minimum = -150;
			this.contrastTrackBar.Name = "contrastTrackBar";
			this.contrastTrackBar.Size = new System.Drawing.Size(239, 56);
			this.contrastTrackBar.SmallChange = 5;
			this.contrastTrackBar.TabIndex = 12;
			this.contrastTrackBar.TickFrequency = 20;
			this.contrastTrackBar.ValueChanged += new System.EventHandler(this.contrastTrackBar_ValueChanged);
			// 
			// pnlImageArea
			// 
			this.pnlImageArea.AutoSize = true;
			this.pnlImageArea.BackColor = System.Drawing.Color.White;
			this.pnlImageArea.Controls.Add(this.picImagemSelecionada);
			this.pnlImageArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlImageArea.Location = new System.Drawing.Point(271, 0);
			this.pnlImageArea.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.pnlImageArea.Name = "pnlImageArea";
			this.pnlImageArea.Padding = new System.Windows.Forms.Padding(33, 31, 33, 31);
			this.pnlImageArea.Size = new System.Drawing.Size(714, 991);
			this.pnlImageArea.TabIndex = 1;
			// 
			// picImagemSelecionada
			// 
			this.picImagemSelecionada.BackColor = System.Drawing.Color.White;
			this.picImagemSelecionada.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picImagemSelecionada.Location = new System.Drawing.Point(33, 31);
			this.picImagemSelecionada.Margin = new System.Windows.Forms.Padding(0);
			this.picImagemSelecionada.Name = "picImagemSelecionada";
			this.picImagemSelecionada.Size = new System.Drawing.Size(648, 929);
			this.picImagemSelecionada.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picImagemSelecionada.TabIndex = 1;
			this.picImagemSelecionada.TabStop = false;
			this.picImagemSelecionada.MouseEnter += new System.EventHandler(this.picImagemSelecionada_MouseEnter);
			// 
			// ctrlImagens
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlEditarImagens);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ctrlImagens";
			this.Size = new System.Drawing.Size(1353, 991);
			this.VisibleChanged += new System.EventHandler(this.ctrlImagens_VisibleChanged);
			this.Leave += new System.EventHandler(this.ctrlImagens_Leave);
			this.pnlEditarImagens.ResumeLayout(false);
			this.pnlEditarImagens.PerformLayout();
			this.pnlRight.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlEditarImagensTools.ResumeLayout(false);
			this.pnlEditarImagensTools.PerformLayout();
			this.toolsFiltros.ResumeLayout(false);
			this.toolsFiltros.PerformLayout();
			this.pnlBrilho.ResumeLayout(false);
			this.pnlBrilho.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBrilho)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.brightnessTrackBar)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.pnlGamma.ResumeLayout(false);
			this.pnlGamma.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numGamma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gammaTrackBar)).EndInit();
			this.toolsImage.ResumeLayout(false);
			this.toolsImage.PerformLayout();
			this.pnlContraste.ResumeLayout(false);
			this.pnlContraste.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numContraste)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contrastTrackBar)).EndInit();
			this.pnlImageArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picImagemSelecionada)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel pnlEditarImagens;
		private System.Windows.Forms.TableLayoutPanel pnlEditarImagensTools;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblInfoDaImagem;
		private System.Windows.Forms.Panel pnlImageArea;
		private System.Windows.Forms.Panel pnlGamma;
		private System.Windows.Forms.Panel pnlBrilho;
		private System.Windows.Forms.ToolStrip toolsImage;
		private System.Windows.Forms.ToolStripButton btnSalvar;
		private System.Windows.Forms.Label lblBrilho;
		private System.Windows.Forms.TrackBar brightnessTrackBar;
		private System.Windows.Forms.Label lblGamma;
		private System.Windows.Forms.TrackBar gammaTrackBar;
		private System.Windows.Forms.Panel pnlContraste;
		private System.Windows.Forms.Label lblContraste;
		private System.Windows.Forms.TrackBar contrastTrackBar;
		private System.Windows.Forms.TextBox txtTitulo;
		private System.Windows.Forms.ToolStripButton btnEscanear;
		private System.Windows.Forms.ToolStripButton btnExcluir;
		private System.Windows.Forms.TableLayoutPanel pnlRight;
		private System.Windows.Forms.Panel pnlListarImagens;
		private System.Windows.Forms.ToolStripButton btnImportar;
		private System.Windows.Forms.ListBox lstPacientesSelecionados;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown numBrilho;
		private System.Windows.Forms.NumericUpDown numGamma;
		private System.Windows.Forms.NumericUpDown numContraste;
		private System.Windows.Forms.ToolStripButton btnRestaurarOriginal;
		private System.Windows.Forms.ToolStripButton btnRotacionarHorario;
		private System.Windows.Forms.ToolStripButton btnRotacionarAntiHorario;
		private System.Windows.Forms.ToolStripButton btnExportar;
		private System.Windows.Forms.Button btnMaisGamma;
		private System.Windows.Forms.Button btnMenosGamma;
		private System.Windows.Forms.Button btnMaisBrilho;
		private System.Windows.Forms.Button btnMenosBrilho;
		private System.Windows.Forms.Button btnMaisContraste;
		private System.Windows.Forms.Button btnMenosContraste;
		private System.Windows.Forms.ToolStripButton btnEspelhar;
		private System.Windows.Forms.ToolStripButton btnZoom;
		private System.Windows.Forms.PictureBox picImagemSelecionada;
		private System.Windows.Forms.ToolStrip toolsFiltros;
		private System.Windows.Forms.ToolStripButton btnFiltroInverter;
		private System.Windows.Forms.ToolStripButton btnFiltroSuavizar;
		private System.Windows.Forms.ToolStripButton btnFiltroNitidez;
		private System.Windows.Forms.ToolStripButton btnFiltroEqualizacao;
		private System.Windows.Forms.ToolStripButton btnFiltroUnsharpMask;
		private System.Windows.Forms.Label lblNomeDaImagem;
		private System.Windows.Forms.ToolStripButton btnDuplicar;
		private System.Windows.Forms.ToolStripButton btnFiltroHeatmap;
	}
}
