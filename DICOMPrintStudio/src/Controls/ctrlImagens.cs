using DeployLX.Licensing.v5;
using OverrideControls;
using DICOMPrintStudio.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using static DICOMPrintStudio.Workflow;

namespace DICOMPrintStudio.Controls
{
	public partial class ctrlImagens : UserControl
	{
		#region Atributos de instância
		private DataManager dataManager;
		private ImageProcessing pdi;
		private string ultimoFiltroAplicado;

		private bool imagemFoiAlterada;
		private Radiografia radiografiaAtual;
		private Scanner scanManager;
		private bool scanning;
		private Point posicaoDoScroll;
		#endregion

		#region Eventos de classe
		public event System.EventHandler<System.EventArgs> evtPacienteSelecionado;
		#endregion

		#region Eventos de instância
		public event System.EventHandler<System.EventArgs> evtScanStart;
		public event System.EventHandler<System.EventArgs> evtScanStop;
		#endregion

		#region Construtores
		public ctrlImagens()
		{
			InitializeComponent();

			// aplica os renderers
			toolsImage.Renderer = new ToolStripOverride();
			toolsFiltros.Renderer = new ToolStripOverride();

			// inicializa objetos
			pdi = new ImageProcessing(null);
			dataManager = new DataManager();
		}
		#endregion

		#region Métodos de instância
		public void Init()
		{
			limparAreaDeTrabalho();
			preencheListaPacientes();
			Config.formatarBotoes(this.toolsImage, Config.toolsLabels, true);
			Config.formatarBotoes(this.toolsFiltros, Config.toolsLabels, true);
			verificaScrollbars();
		}

		public void verificaScrollbars()
		{
			// A visible vertical scrollbar takes room on the right, so the right padding shrinks
			// from 25 to 5.
			if (pnlEditarImagensTools.VerticalScroll.Visible)
			{
				pnlEditarImagensTools.Padding = new Padding(25, 25, 5, 25);
			}
			else
			{
				pnlEditarImagensTools.Padding = new Padding(25);
			}
		}

		private void limparAreaDeTrabalho()
		{
			resetaFiltros();
			this.picImagemSelecionada.Image = null;
			this.radiografiaAtual = null;
			this.pdi.init();

			this.txtTitulo.Text = "";
			this.txtTitulo.Visible = false;
			this.lblInfoDaImagem.Text = "";
			this.lblNomeDaImagem.Text = "";

			this.pnlGamma.Enabled = false;
			this.pnlBrilho.Enabled = false;
			this.pnlContraste.Enabled = false;
			this.btnExcluir.Enabled = false;
			this.btnRestaurarOriginal.Enabled = false;
			this.btnRotacionarHorario.Enabled = false;
			this.btnSalvar.Enabled = false;
			this.btnEspelhar.Enabled = false;
			this.btnRotacionarAntiHorario.Enabled = false;
			this.btnFiltroSuavizar.Enabled = false;
			this.btnFiltroNitidez.Enabled = false;
			this.btnDuplicar.Enabled = false;
			this.btnZoom.Enabled = false;
			this.btnFiltroEqualizacao.Enabled = false;
			this.btnFiltroInverter.Enabled = false;
			this.btnFiltroUnsharpMask.Enabled = false;
		}

		private void resetaFiltros()
		{
			this.ultimoFiltroAplicado = "";
			// Each assignment below raises ValueChanged, which runs the matching filter handler
			// and sets imagemFoiAlterada to true. That is why the flag is cleared last. Moving it
			// earlier would make every reset look like an unsaved edit.
			this.gammaTrackBar.Value = 100;
			this.numGamma.Value = 1;
			this.brightnessTrackBar.Value = 0;
			this.numBrilho.Value = 0;
			this.contrastTrackBar.Value = 0;
			this.numContraste.Value = 0;
			this.imagemFoiAlterada = false;
		}

		private void preencheListaPacientes()
		{
			this.lstPacientesSelecionados.Items.Clear();

			foreach (Paciente paciente in Workflow.pacientes)
			{
				// add paciente ao listBox
				lstPacientesSelecionados.Items.Add(new Workflow.itemLstPacientes(paciente.Nome, paciente.Id));
				// seleciona o paciente atual dentro da lista de pacientes exibida
				if (paciente.Id == Workflow.PacienteAtual.Id)
				{
					// Setting SelectedIndex raises SelectedIndexChanged, so filling the list also
					// selects the current patient and loads their images. If the current patient
					// is not in the list, nothing is selected.
					lstPacientesSelecionados.SelectedIndex = lstPacientesSelecionados.Items.Count - 1;
				}
			}
		}

		private void selecionarPaciente(Workflow.itemLstPacientes ps)
		{
			// atualiza o paciente atual na workflow
			Workflow.setPacienteAtual(ps.Id);

			// atualiza a interface
			this.limparAreaDeTrabalho();
			this.listarRadiografias();
			this.evtPacienteSelecionado(this, new EventArgs());
		}

		private void lstPacientesSelecionados_SelectedIndexChanged(object sender, EventArgs e)
		{
			// verifica se a imagem foi alterada para salvar
			if (this.imagemFoiAlterada)
			{
				salvarImagem();
			}

			// seleciona o paciente atual da lista
			selecionarPaciente((Workflow.itemLstPacientes)lstPacientesSelecionados.SelectedItem);

			// seleciona a primeira imagem do paciente da lista
			if (Workflow.PacienteAtual.Radiografias.Count > 0)
			{
				selecionarRadiografia(Workflow.PacienteAtual.Radiografias[0].thumbPictureBox);
			}
		}

		private void importarImagens()
		{
			// abre dialogo para selecionar arquivo
			OpenFileDialog imgFilesDialog = new OpenFileDialog();
			imgFilesDialog.Filter = "arquivos de imagem (*.jpg, *.jpeg, *.tiff, *.tif, *.png) | *.jpg; *.jpeg; *.tiff; *.tif; *.png|" +
								   "Todos os arquivos (*.*)|*.*";
			imgFilesDialog.Multiselect = true;
			imgFilesDialog.Title = "Selecione as imagens para importar";
			imgFilesDialog.InitialDirectory = Config.pastaDeImagens;

			// abre a caixa de dialogo e verifica se o usuario selecionou uma imagem
			if (imgFilesDialog.ShowDialog() == DialogResult.OK)
			{
				// le o arquivo e carrega a imagem para importar
				foreach (string file in imgFilesDialog.FileNames)
				{
					Bitmap imagem = this.dataManager.LerImagemImportada(file);

					// salva a imagem como uma nova radiografia
					Workflow.PacienteAtual.NovaRadiografiaImportada(imagem, Config.corrigirResolucao);
				}
			}

			// exporta se a opcao auto-exportar esta selecionada
			if (Config.autoExportarImagens)
			{
				exportarImagens(false);
			}

			// Relista as imagens do paciente
			this.listarRadiografias();
		}

		private void exportarImagens(bool showOkMessage = true)
		{
			Workflow.PacienteAtual.Exportar(showOkMessage);
		}

		private void listarRadiografias()
		{
			int y = 10;
			// AutoScrollPosition reads back negative offsets but is set with positive ones, hence
			// the negation when restoring. It is captured before Controls.Clear, which can move
			// the scroll.
			this.posicaoDoScroll = pnlListarImagens.AutoScrollPosition;
			this.pnlListarImagens.Controls.Clear();

			foreach (Radiografia rad in Workflow.PacienteAtual.Radiografias)
			{
				// obtem o controle de imagem já existente na radiografia
				PictureBoxPlus pb = rad.thumbPictureBox;

				// formata a imagem a ser alocada no controle
				// zera o thumb para forcar uma atualizacao
				pb.Image = null;
				pb.DataDeAquisicao = rad.DataDeAquisicao;
				pb.Top = y;
				pb.Left = 50;
				pb.SizeMode = PictureBoxSizeMode.StretchImage;
				// The ratio keeps the aspect: for a file 1200 wide and 1800 tall it is 1.5, so the
				// thumbnail becomes 100 x 150.
				float imageRatio = pb.ImgFromFileHeight / pb.ImgFromFileWidth;
				pb.Width = 100;
				pb.Height = (int)(pb.Width * imageRatio);

				// adiciona o evento de click ao controle
				pb.MouseClick -= new MouseEventHandler(radiografiaSelecionada);
				pb.MouseClick += new MouseEventHandler(radiografiaSelecionada);
				rad.thumbPictureBox.Enabled = true;
				pb.Enabled = true;
				// adiciona o controle ao panel
				this.pnlListarImagens.Controls.Add(rad.thumbPictureBox);

				// atualiza posicao para imagem seguinte
				y = pb.Top + pb.Height + 10;
			}

			// aplica marcação de selecionado na thumbnail atual
			if (this.radiografiaAtual != null)
			{
				// reabre a radiografia atual pelo Id para dar refresh na instância
				this.radiografiaAtual = Workflow.PacienteAtual.Radiografias.Find(rad => rad.Id == this.radiografiaAtual.Id);
				this.radiografiaAtual.thumbPictureBox.Image = DICOMPSResources.red_transp;
			}

			// restaura posicao do scroll
			this.pnlListarImagens.AutoScrollPosition
				= new Point(-posicaoDoScroll.X, -posicaoDoScroll.Y);
		}

		/// <summary>
		/// Recebe uma thumbnail do tipo PictureBoxPlus e aloca a imagem original no picImagemSelecionada,
		/// na qual é aplicada uma tonalidade vermelha para dar destaque.
		/// </summary>
		/// <param name="pbp"></param>
		private void selecionarRadiografia(PictureBoxPlus pbp)
		{
			// salva a imagem antes de alterar caso ela tenha sido modificada
			if (imagemFoiAlterada)
			{
				salvarImagem();
			}

			try
			{
				// remove a marcação de todas as thumbnails
				foreach (PictureBoxPlus pb in pnlListarImagens.Controls)
				{
					// The cast assumes pnlListarImagens holds only PictureBoxPlus thumbnails,
					// which listarRadiografias ensures. Any other control added there would throw.
					pb.Image = null;
				}

				// reseta filtros (na imageArea e em PDI)
				limparAreaDeTrabalho();

				// marca a thumb atual com vermelho
				pbp.Image = DICOMPSResources.red_transp;

				// le o arquivo da imagem em memória
				Image img = dataManager.LerImagem(Config.pastaDeImagens + pbp.imageName + ".jpg");
				picImagemSelecionada.Image = img;

				// converte width e height de pixel per inch (DPI) para centimetros
				// https://pt.wikipedia.org/wiki/Ponto_por_polegada
				double widthInCM = (((double)img.Width / (double)img.HorizontalResolution) * 2.54);
				double heightInCM = (((double)img.Height / (double)img.VerticalResolution) * 2.54);

				// atualiza informações da imagem na interface
				this.lblInfoDaImagem.Text = "" + DICOMPrintStudio.Data.DataFormat.formataData(pbp.DataDeAquisicao)
					+ " - " + widthInCM.ToString("#,##") + "x" + heightInCM.ToString("#,##") + " cm";

				// atualiza o nome do arquivo
				this.lblNomeDaImagem.Text = pbp.imageName;

				// libera a edição na interface
				this.pnlGamma.Enabled = true;
				this.pnlBrilho.Enabled = true;
				this.pnlContraste.Enabled = true;
				this.btnExcluir.Enabled = true;
				this.btnDuplicar.Enabled = true;
				this.btnZoom.Enabled = true;
				this.btnFiltroUnsharpMask.Enabled = true;
				this.btnFiltroInverter.Enabled = true;
				this.btnFiltroEqualizacao.Enabled = true;
				this.btnRestaurarOriginal.Enabled = true;
				this.btnRotacionarHorario.Enabled = true;
				this.btnSalvar.Enabled = true;
				this.btnEspelhar.Enabled = true;
				this.btnRotacionarAntiHorario.Enabled = true;
				this.btnFiltroSuavizar.Enabled = true;
				this.btnFiltroNitidez.Enabled = true;

				// passa a imagem original para PDI
				this.pdi = new ImageProcessing((Bitmap)img);

				// memoriza a radiografia atual
				// reabre a radiografia atual pelo Id para dar refresh na instância
				this.radiografiaAtual = Workflow.PacienteAtual.Radiografias.Find(rad => rad.Id == pbp.idRadiografia);

				// atualiza o titulo da imagem na interface
				this.txtTitulo.Visible = true;
				this.txtTitulo.Text = this.radiografiaAtual.Titulo;

				// libera para salvar
				this.imagemFoiAlterada = false;
			}
			catch
			{
				MessageBox.Show("Imagem em uso");
			}
		}

		/// <summary>
		/// Salva a imagem atual e atualiza as informações na tela
		/// </summary>
		private void salvarImagem()
		{
			// obtem a imagem alterada
			radiografiaAtual.Imagem = pdi.Image;

			radiografiaAtual.Titulo = txtTitulo.Text;

			// Salvar receives the flag while it still reflects unsaved edits; it is cleared only
			// afterwards. CarregarRadiografia runs before listarRadiografias so the relisted
			// thumbnails and the lookup by Id see the saved state.
			radiografiaAtual.Salvar(imagemFoiAlterada);
			Workflow.PacienteAtual.CarregarRadiografia(radiografiaAtual);

			// atualiza thumb da imagem
			listarRadiografias();
			// libera a edição para próxima imagem
			this.imagemFoiAlterada = false;

			#region Replicar alterações das radiografias no canvasList
			// Replica alterações das radiografias do workflow para as radiografias
			// na workflow atual do canvasList
			foreach(Tapete.XrayImage cvsImage in Workflow.canvasImgList)
			{
				// Every preview entry with the same file name is updated, not only the first one.
				if (cvsImage.imageName == radiografiaAtual.thumbPictureBox.imageName)
				{
					// libera o cache da imagem do cvsControl(o nome da imagem é o mesmo)
					cvsImage.BackgroundImage = radiografiaAtual.thumbPictureBox.BackgroundImage;

					// zera as alterações de rotação do canvasList
					cvsImage.flipCWNumber = 0;
					cvsImage.fliped = false;
				}
			}
			#endregion
		}

		private void duplicarImagem()
		{
			// salvando a imagem como uma nova radiografia
			Workflow.PacienteAtual.NovaRadiografia(pdi.Image, false);

			// Relista as imagens do paciente
			this.listarRadiografias();
		}

		private void restaurarOriginal()
		{
		}

		/// <summary>
		/// Exclui a imagem selecionada.
		/// </summary>
		private void excluirImagem()
		{
			if (this.radiografiaAtual != null)
			{
				#region Marca como selecionada a imagem na aba Preview
				foreach(Tapete.XrayImage cvsImage in Workflow.canvasImgList)
				{
					if(cvsImage.imageName == this.radiografiaAtual.thumbPictureBox.imageName)
					{
						cvsImage.selected = true;
					}
				}
				#endregion

				// The radiography leaves the patient's list before limparAreaDeTrabalho clears
				// radiografiaAtual. This lets listarRadiografias skip the lookup by Id, which
				// would no longer find it.
				Workflow.PacienteAtual.RemoverRadiografia(this.radiografiaAtual);

				// exclui a imagem do paciente
				this.radiografiaAtual.Excluir();
				// reseta o estado para nova seleção da thumbnail
				this.limparAreaDeTrabalho();
				// atualiza a navegação das thumbnails
				this.listarRadiografias();
			}
		}
		#endregion

		#region Eventos
		#region Toolbar 1 - Operações de imagem
		private void btnImportar_Click(object sender, EventArgs e)
		{
			importarImagens();
		}

		private void btnSalvar_Click(object sender, EventArgs e)
		{
			salvarImagem();
		}

		private void btnRestaurarOriginal_Click(object sender, EventArgs e)
		{
			this.restaurarImagemOriginal();
		}

		private void restaurarImagemOriginal()
		{
			if (this.radiografiaAtual != null)
			{
				// carrega a imagem original na memória pela propriedade
				Image img = this.radiografiaAtual.RestaurarImagemOriginal();
				// verifica se a imagem original existe
				if (img != null)
				{
					// zera as alterações de filtros da pdi em memória
					this.radiografiaAtual.DescarregarImagem();

					// atuliza a thumbnail da imagem restaurada
					this.listarRadiografias();
					// resetaFiltros fires the filter handlers against the old pdi, and they write
					// their output into the picture box. The restored image must be assigned after
					// it, and pdi rebuilt last, or the handler output would replace the restored
					// original.
					this.resetaFiltros();
					this.picImagemSelecionada.Image = img;
					this.picImagemSelecionada.Refresh();
					this.pdi = new ImageProcessing((Bitmap)img);
				}
				else
				{
					// caso não exista, reseta os filtros se houve alguma alteração
					if (this.imagemFoiAlterada)
					{
						this.picImagemSelecionada.Refresh();
						this.resetaFiltros();
					}
				}
			}
		}

		private void btnExcluir_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(DICOMPrintStudio.Resources.Mensagens.RealmenteDesejaExcluirImagem,
						"Excluir imagem?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				excluirImagem();
			}
		}

		private void btnRotacionar_Click(object sender, EventArgs e)
		{
			rotacionarImagem(System.Drawing.RotateFlipType.Rotate90FlipNone);
		}

		private void btnRotacionarHorario_Click(object sender, EventArgs e)
		{
			rotacionarImagem(System.Drawing.RotateFlipType.Rotate90FlipNone);
		}

		private void btnRotacionarAntiHorario_Click(object sender, EventArgs e)
		{
			rotacionarImagem(System.Drawing.RotateFlipType.Rotate270FlipNone);
		}

		private void rotacionarImagem(System.Drawing.RotateFlipType sentido = System.Drawing.RotateFlipType.Rotate90FlipNone)
		{
			// GDI+ under Mono leaves an image already shown unmirrored by a plain flip, so the mirror
			// is made as a quarter turn and a turn with a flip.
			if (sentido == System.Drawing.RotateFlipType.RotateNoneFlipX)
			{
				this.picImagemSelecionada.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
				this.pdi.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
				sentido = System.Drawing.RotateFlipType.Rotate90FlipX;
			}
			// gira ou espelha a imagem conforme o sentido informado
			this.picImagemSelecionada.Image.RotateFlip(sentido);
			this.pdi.RotateFlip(sentido);
			this.picImagemSelecionada.Refresh();
			this.imagemFoiAlterada = true;
		}

		private void radiografiaSelecionada(object sender, MouseEventArgs e)
		{
			this.selecionarRadiografia((PictureBoxPlus)sender);
		}

		private void gammaTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// The trackbar works in hundredths. A value of 150 becomes 1.50, and its range of
			// 10..500 matches numGamma's 0.10..5.00. Setting a control to the value it already has
			// raises no event, so the two controls settle after one round trip.
			numGamma.Value = (decimal)gammaTrackBar.Value / (decimal)100;
		}

		private void numGamma_ValueChanged(object sender, EventArgs e)
		{
			bool isFilterApplied = false;
			if (pdi.Image != null)
			{
				// isFilterApplied is true only on the first call after switching from a different
				// filter. Repeated calls of the same filter pass false.
				if (this.ultimoFiltroAplicado != "gamma")
				{
					this.ultimoFiltroAplicado = "gamma";
					isFilterApplied = true;
				}

				// conversion from numeric to trackbar value
				gammaTrackBar.Value = (int)(this.numGamma.Value * 100);
				this.picImagemSelecionada.Image = pdi.Gamma((double)this.numGamma.Value, isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void contrastTrackBar_ValueChanged(object sender, EventArgs e)
		{
			this.numContraste.Value = (decimal)this.contrastTrackBar.Value;
		}

		private void numContraste_ValueChanged(object sender, EventArgs e)
		{
			bool isFilterApplied = false;
			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "contrast")
				{
					this.ultimoFiltroAplicado = "contrast";
					isFilterApplied = true;
				}
				// Only a value of exactly 1 is replaced, and it is sent as 1.5. Every other value,
				// including 0 and negatives, passes through unchanged.
				if (this.numContraste.Value == 1)
				{
					this.picImagemSelecionada.Image = pdi.Contraste(1.5, isFilterApplied);
				}
				else
				{
					this.picImagemSelecionada.Image = pdi.Contraste((double)this.numContraste.Value, isFilterApplied);
				}
			}

			this.imagemFoiAlterada = true;
		}

		private void brightnessTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// Aplica a cast para modificar o range de apresentação do trackbar
			this.numBrilho.Value = (decimal)this.brightnessTrackBar.Value;
		}

		private void numBrilho_ValueChanged(object sender, EventArgs e)
		{
			bool isFilterApplied = false;
			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "brightness")
				{
					this.ultimoFiltroAplicado = "brightness";
					isFilterApplied = true;
				}
				// Aplica a imagem à PictureBox
				this.picImagemSelecionada.Image = pdi.Brilho((double)this.numBrilho.Value, isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}
		#endregion Toolbar 1 - Operações de imagem

		#region Scan
		private void btnEscanear_Click(object sender, EventArgs e)
		{
			if (!scanning)
			{
				this.scan();
			}
			else
			{
				this.stopScan();
			}
		}

		private void travaInterface()
		{
			lstPacientesSelecionados.Enabled = false;
		}

		private void destravaInterface()
		{
			lstPacientesSelecionados.Enabled = true;
			// The button uses CheckOnClick, so its checked state must be undone here when scanning
			// ends.
			btnEscanear.Checked = false;
		}

		private void scan()
		{
			// Troca o estado da interface para indicar que está escaneando

			this.btnEscanear.Image = DICOMPrintStudio.DICOMPSResources.stop_scan;
			this.btnEscanear.ForeColor = System.Drawing.Color.Silver;
			this.btnEscanear.Text = "Parar";
			this.showPreloader();
			this.travaInterface();
			this.scanning = true;
			this.evtScanStart(this, new EventArgs());

			// fecha o scuanner anterior caso tenha scan travado
			if (this.scanManager != null)
				this.scanManager.CloseDeviceManager();

			// inicializa o gerenciador de scanner
			this.scanManager = new Scanner();

			// seleciona o dispositivo conforme definido na inicialização do app ou config
			if (this.scanManager.selectDeviceByName(Config.ScannerName))
			{
				// inscreve métodos para eventos
				this.scanManager.evtImagemAdquirida += this.imagemAdquirida;
				this.scanManager.evtScanCompletado += this.scanCompletado;
				this.scanManager.evtScanCancelado += this.scanCancelado;
				this.scanManager.evtScanFalhou += this.scanFalhou;
				this.scanManager.evtInterfaceFechada += this.interfaceFechada;

				// verifica se o scan não ocorreu sem problemas
				if (!this.scanManager.acquireImages())
				{
					this.stopScan();
				}
			}
			else
			{
				this.stopScan();
			}
		}

		private void stopScan()
		{
			btnEscanear.Image = DICOMPrintStudio.DICOMPSResources.scanTool;
			btnEscanear.Text = "Scan";
			btnEscanear.ForeColor = Color.Black;
			this.hidePreloader();
			this.destravaInterface();
			scanning = false;
			if (this.scanManager != null)
			{
				this.scanManager.CloseDeviceManager();
				this.scanManager = null;
			}
			this.evtScanStop(this, new EventArgs());
		}

		private void showPreloader()
		{
			if (this.picImagemSelecionada.Image == null)
			{
				this.picImagemSelecionada.SizeMode = PictureBoxSizeMode.CenterImage;
				this.picImagemSelecionada.Image = DICOMPSResources.preloader;
			}
		}

		private void hidePreloader()
		{
			this.picImagemSelecionada.SizeMode = PictureBoxSizeMode.Zoom;
			// The preloader was shown only when no image was displayed. An image that is already
			// displayed is kept.
			if (this.radiografiaAtual == null)
			{
				this.picImagemSelecionada.Image = null;
			}
		}

		/* Eventos */

		private void imagemAdquirida(object sender, EventArgs e)
		{
			Scanner scanner = (Scanner)sender;

			// flag para calcular a resolução em dpi na imagem criada
			if(Config.adjustScanResolution)
				Workflow.PacienteAtual.NovaRadiografia(scanner.ImagemSelecionada, true);
			else
				Workflow.PacienteAtual.NovaRadiografia(scanner.ImagemSelecionada, false);

			this.hidePreloader();
			this.listarRadiografias();

			// caso a imagem atual não tenha sido alterada, seleciona a primeira radiografia do paciente
			if (!imagemFoiAlterada || this.picImagemSelecionada.Image == null)
			{
				foreach (PictureBoxPlus pb in this.pnlListarImagens.Controls)
				{
					if (pb.imageName == Workflow.PacienteAtual.Radiografias[0].NomeDoArquivo)
					{
						this.selecionarRadiografia(pb);
					}
				}
			}
		}

		private void scanCompletado(object sender, EventArgs e)
		{
			// limpa a pasta de imagens não concluídas
			if (Config.clearScan)
			{
				FilesystemDataManager.LimpaBackLog();
			}

			// exporta se a opcao auto-exportar esta selecionada
			if (Config.autoExportarImagens)
			{
				exportarImagens(false);
			}
		}

		private void scanCancelado(object sender, EventArgs e)
		{
			this.stopScan();
		}

		private void scanFalhou(object sender, EventArgs e)
		{
			this.stopScan();
		}

		private void interfaceFechada(object sender, EventArgs e)
		{
			this.stopScan();
		}
		/* /Eventos */
		#endregion Scan

		#region Filtros
		private void btnSuavizar_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;
			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "smooth")
				{
					this.ultimoFiltroAplicado = "smooth";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.Smooth(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void btnNitidez_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "sharpen")
				{
					this.ultimoFiltroAplicado = "sharpen";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.Sharpen(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}
		#endregion

		#region Controls level
		private void ctrlImagens_Leave(object sender, EventArgs e)
		{
			if (this.imagemFoiAlterada)
			{
				this.salvarImagem();
			}
		}

		private void ctrlImagens_VisibleChanged(object sender, EventArgs e)
		{
			// salva a imagem antes de exibir uma nova caso ela tenha sido alterada
			if (this.Visible == false && this.imagemFoiAlterada)
			{
				this.salvarImagem();
			}
		}

		private void btnExportar_Click(object sender, EventArgs e)
		{
			exportarImagens();
		}

		private void btnMenosGamma_Click(object sender, EventArgs e)
		{
			// The step is applied only if it stays within Minimum..Maximum, since TrackBar rejects
			// values out of range. With Minimum 10 and SmallChange 5, a value of 12 is left as it
			// is.
			if (gammaTrackBar.Value >= (gammaTrackBar.Minimum + gammaTrackBar.SmallChange))
			{
				gammaTrackBar.Value = gammaTrackBar.Value - gammaTrackBar.SmallChange;
			}
		}

		private void btnMaisGamma_Click(object sender, EventArgs e)
		{
			if (gammaTrackBar.Value <= (gammaTrackBar.Maximum - gammaTrackBar.SmallChange))
			{
				gammaTrackBar.Value = gammaTrackBar.Value + gammaTrackBar.SmallChange;
			}
		}

		private void btnMenosBrilho_Click(object sender, EventArgs e)
		{
			if (brightnessTrackBar.Value >= (brightnessTrackBar.Minimum + brightnessTrackBar.SmallChange))
			{
				brightnessTrackBar.Value = brightnessTrackBar.Value - brightnessTrackBar.SmallChange;
			}
		}

		private void btnMaisBrilho_Click(object sender, EventArgs e)
		{
			if (brightnessTrackBar.Value <= (brightnessTrackBar.Maximum - brightnessTrackBar.SmallChange))
			{
				brightnessTrackBar.Value = brightnessTrackBar.Value + brightnessTrackBar.SmallChange;
			}
		}

		private void btnMenosContraste_Click(object sender, EventArgs e)
		{
			if (contrastTrackBar.Value >= (contrastTrackBar.Minimum + contrastTrackBar.SmallChange))
			{
				contrastTrackBar.Value = contrastTrackBar.Value - contrastTrackBar.SmallChange;
			}
		}

		private void btnMaisContraste_Click(object sender, EventArgs e)
		{
			if (contrastTrackBar.Value <= (contrastTrackBar.Maximum - contrastTrackBar.SmallChange))
			{
				contrastTrackBar.Value = contrastTrackBar.Value + contrastTrackBar.SmallChange;
			}
		}

		private void btnEspelhar_Click(object sender, EventArgs e)
		{
			rotacionarImagem(RotateFlipType.RotateNoneFlipX);
		}

		private void pnlListarImagens_MouseEnter(object sender, EventArgs e)
		{
			pnlListarImagens.Focus();
		}

		private void btnFiltroInverter_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				// Unlike the other filters, invert always passes true, even when it was also the
				// last filter applied.
				this.ultimoFiltroAplicado = "invert";
				isFilterApplied = true;

				this.picImagemSelecionada.Image = pdi.Invert(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void btnFiltroEqualizacao_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "equilize")
				{
					this.ultimoFiltroAplicado = "equilize";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.Equalization(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void btnFiltroUnsharpMask_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "unsharp")
				{
					this.ultimoFiltroAplicado = "unsharp";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.aplicaUnsharpMask(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
			// imagemFoiAlterada is already true here, so selecionarRadiografia saves the filtered
			// image first. It then reloads the file from disk and resets the sliders. This
			// requires radiografiaAtual to be set.
			this.selecionarRadiografia(radiografiaAtual.thumbPictureBox);
		}

		private void btnFiltroNormalizacao_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "normalize")
				{
					this.ultimoFiltroAplicado = "normalize";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.Normalization(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void btnFiltroHeatmap_Click(object sender, EventArgs e)
		{
			bool isFilterApplied = false;

			if (pdi.Image != null)
			{
				if (this.ultimoFiltroAplicado != "heatmap")
				{
					this.ultimoFiltroAplicado = "heatmap";
					isFilterApplied = true;
				}
				this.picImagemSelecionada.Image = pdi.aplicaHeatMap(isFilterApplied);
			}

			this.imagemFoiAlterada = true;
		}

		private void btnZoom_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already toggled Checked by the time Click fires. When checked, the
			// image shows at native size inside a scrolling panel. When unchecked, it fits the
			// area.
			if(btnZoom.Checked)
			{
				pnlImageArea.AutoScroll = true;
				picImagemSelecionada.Dock = DockStyle.None;
				picImagemSelecionada.SizeMode = PictureBoxSizeMode.AutoSize;
				btnZoom.Image = DICOMPSResources.zoom_tool_checked;
				btnZoom.ForeColor = Color.White;
			} else
			{
				pnlImageArea.AutoScroll = false;
				picImagemSelecionada.Dock = DockStyle.Fill;
				picImagemSelecionada.SizeMode = PictureBoxSizeMode.Zoom;
				btnZoom.Image = DICOMPSResources.zoom_tool;
				btnZoom.ForeColor = System.Drawing.SystemColors.ControlText;
			}
		}

		/// <summary>
		/// Promove o foco da image atual no painel.
		/// Isso permite o scroll com o mouse wheel na imagem
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void picImagemSelecionada_MouseEnter(object sender, EventArgs e)
		{
			// muda o foco para a imagem para poder scrolar a imagem em Zoom com MouseWheel
			if(btnZoom.Checked)
			{
				// Giving the panel focus lets the mouse wheel scroll the zoomed image.
				pnlImageArea.Focus();
			}
		}

		private void btnDuplicar_Click(object sender, EventArgs e)
		{
			duplicarImagem();
		}
		#endregion
		#endregion
    }
}
