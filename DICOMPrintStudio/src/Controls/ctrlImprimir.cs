/*
 * Hosts three screens stacked in one area (the film editor, the template selector and the
 * periapical film), and keeps only one of them visible; escolherModelo and showCanvas switch
 * between them. Initialize builds the film from Globals.selectedLayout and places patient labels
 * and logos on the canvas. A thumbnail released over the canvas becomes an XrayImage, kept in
 * Workflow.canvasImgList. Each image's place is stored as a fraction of its patient area, so
 * redimensionar can put everything back in place at any scale. Printing turns each canvas control
 * back into millimetres by dividing by escala, then previews, prints through Windows, or sends to
 * DICOM on a separate thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DICOMPrintStudio.Resources;
using DICOMPrintStudio.Tapete;

namespace DICOMPrintStudio.Controls
{
    /// <summary>
    /// The film screen of step 3. It opens on the template screen; the chosen layout becomes a
    /// film of the printer's size where each patient area shows its patient, and the patients'
    /// radiographs are dragged from the thumbnails onto it at their real size. The periapical
    /// layout opens ctrlCustomTemplate1 instead.
    /// </summary>
    public class ctrlImprimir : UserControl
    {
        /// <summary>
        /// "dorneZaScreen" once a film has been laid out.
        /// </summary>
        public string lastScreen = "";
        /// <summary>
        /// The same instance lives for the whole screen; its ctrlp is set in this constructor.
        /// </summary>
        public ctrlCustomTemplate ctrlCustomTemplate1 = new ctrlCustomTemplate();
        public ctrlSelecionaTemplate ctrlSelecionaTemplate1 = new ctrlSelecionaTemplate();

        private ToolStrip tsFerramentas = new ToolStrip();
        private ToolStripButton btnModelos;
        private ToolStripButton btnGirar;
        private ToolStripButton btnRemover;
        private ToolStripButton btnAnotar;
        private ToolStripTextBox txtNota = new ToolStripTextBox();
        private ToolStripButton btnPrever;
        private ToolStripButton btnImprimir;
        private Panel pnlEdicao = new Panel();
        private FlowLayoutPanel pnlMiniaturas = new FlowLayoutPanel();
        private Panel pnlFilme = new Panel();
        private Panel ptCanvas = new Panel();

        /// <summary>
        /// Null before Initialize and after ReleaseResources; redimensionar, painting and image
        /// removal return early in that case.
        /// </summary>
        private DorneZa dorneZa;
        private List<EditableLabel> notesList = new List<EditableLabel>();
        /// <summary>
        /// A copy of the patients the film was laid out for, compared by mesmosPacientes when the
        /// template screen opens.
        /// </summary>
        private List<Paciente> pacientesDoFilme = new List<Paciente>();
        private DataManager dataManager = new DataManager();
        /// <summary>
        /// Pixels of the screen film per millimetre of the real one.
        /// </summary>
        private float escala = 1;
        /// <summary>
        /// True only between a left-button MouseDown on an image and the following MouseUp.
        /// </summary>
        private bool arrastandoImagem = false;

        public ctrlImprimir()
        {
            btnModelos = new ToolStripButton(Rotulos.Modelos, null, btnModelos_Click);
            btnGirar = new ToolStripButton(Rotulos.Girar, DICOMPSResources.btnRotate, btnGirar_Click);
            btnRemover = new ToolStripButton(Rotulos.Remover, DICOMPSResources.btnDeleteImage, btnRemover_Click);
            btnAnotar = new ToolStripButton(Rotulos.Anotar, null, btnAnotar_Click);
            btnPrever = new ToolStripButton(Rotulos.Prever, null, btnPrever_Click);
            btnImprimir = new ToolStripButton(Rotulos.Imprimir, null, btnImprimir_Click);
            txtNota.Width = 160;
            // Mono's tool strip lays the box out at its own width less its margin, at each layout.
            txtNota.TextBox.MinimumSize = new Size(160, 0);
            tsFerramentas.Items.AddRange(new ToolStripItem[] { btnModelos, btnGirar, btnRemover, btnAnotar, txtNota, btnPrever, btnImprimir });
            tsFerramentas.Dock = DockStyle.Top;

            pnlMiniaturas.Dock = DockStyle.Left;
            pnlMiniaturas.Width = 180;
            pnlMiniaturas.AutoScroll = true;
            pnlFilme.Dock = DockStyle.Fill;
            pnlFilme.BackColor = Color.DimGray;
            pnlFilme.Resize += (s, e) => redimensionar();
            pnlFilme.Controls.Add(ptCanvas);
            ptCanvas.Paint += ptCanvas_Paint;
            ptCanvas.MouseDown += ptCanvas_MouseDown;
            pnlEdicao.Dock = DockStyle.Fill;
            pnlEdicao.Controls.Add(pnlFilme);
            pnlEdicao.Controls.Add(pnlMiniaturas);

            // ctrlp has to be set before the selector is shown, since its code reaches back to
            // this screen.
            ctrlSelecionaTemplate1.ctrlp = this;
            // The thumbnails are placed by the size of the screen, which it only has once shown.
            ctrlSelecionaTemplate1.Resize += (s, e) => ctrlSelecionaTemplate1.resize(Globals.selectedPatientCount);
            ctrlCustomTemplate1.ctrlp = this;
            // All three screens fill the same area and start hidden. They are added before the
            // tool strip so that, with docking taken in reverse order, the tool strip keeps the
            // top.
            foreach (Control tela in new Control[] { pnlEdicao, ctrlSelecionaTemplate1, ctrlCustomTemplate1 })
            {
                tela.Dock = DockStyle.Fill;
                tela.Visible = false;
                this.Controls.Add(tela);
            }
            this.Controls.Add(tsFerramentas);
            this.BackColor = Color.White;
        }

        #region telas
        /// <summary>
        /// Opens the template screen. Previous leads back to a film laid out for the same patients;
        /// a film of other patients is emptied.
        /// </summary>
        public void escolherModelo()
        {
            // The search screen counts its ticks in the same field, so the opened patients set it back.
            Globals.selectedPatientCount = Globals.listSelectedPatients.Count;
            // A film is kept only for the same patients in the same order; otherwise it is emptied
            // before the template screen opens.
            if (lastScreen == "dorneZaScreen" && !mesmosPacientes())
            {
                ReleaseResources();
            }
            pnlEdicao.Visible = false;
            ctrlCustomTemplate1.Visible = false;
            ctrlSelecionaTemplate1.Visible = true;
            // Previous is offered only while a film exists to go back to.
            if (lastScreen == "dorneZaScreen")
                ctrlSelecionaTemplate1.EnablePrevious();
            else
                ctrlSelecionaTemplate1.DisablePrevious();
        }

        private bool mesmosPacientes()
        {
            // Order counts as well as identity, because patient area i takes patient i.
            if (pacientesDoFilme.Count != Globals.listSelectedPatients.Count)
                return false;
            for (int i = 0; i < pacientesDoFilme.Count; i++)
            {
                if (pacientesDoFilme[i].Id != Globals.listSelectedPatients[i].Id)
                    return false;
            }
            return true;
        }

        public void disableToolbar()
        {
            tsFerramentas.Enabled = false;
        }

        /// <summary>
        /// Shows the film last laid out, with the radiographs of its patients as they are now.
        /// </summary>
        public void showCanvas()
        {
            // The periapical film has its own tool strip on ctrlCustomTemplate1; this screen's
            // buttons act on the dorneZa film, so they are disabled.
            if (Globals.layoutType == "periapical")
            {
                ctrlCustomTemplate1.Visible = true;
                disableToolbar();
                return;
            }
            // Radiographs deleted in step 2 leave the film.
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                // Every image is re-marked here: those whose file is missing become selected, and
                // all others lose any earlier selection.
                im.selected = !File.Exists(Config.pastaDeImagens + im.imageName + ".jpg");
            }
            removerImagensSelecionadas();
            listarMiniaturas(pnlMiniaturas, miniatura_MouseUp);
            pnlEdicao.Visible = true;
            tsFerramentas.Enabled = true;
            // Runs after the editor is visible, so the panel has its real size.
            redimensionar();
        }

        /// <summary>
        /// Empties the film: its images, notes, patient texts and logos, and the periapical slots.
        /// </summary>
        public void ReleaseResources()
        {
            // Each image is taken off the canvas and disposed before the list is cleared.
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                ptCanvas.Controls.Remove(im);
                im.Dispose();
            }
            Workflow.canvasImgList.Clear();
            EditableLabelController.RemoveAll(ptCanvas, notesList);
            // Removes what is left on the canvas, namely the patient labels and the logos.
            ptCanvas.Controls.Clear();
            dorneZa = null;
            pacientesDoFilme.Clear();
            // The periapical slots are emptied too, so both films start empty.
            ctrlCustomTemplate1.esvaziar();
            // Cleared so escolherModelo no longer offers Previous.
            lastScreen = "";
        }

        /// <summary>
        /// Lays out Globals.selectedLayout on a film of the printer's size: each patient area
        /// takes one of the selected patients in order, with its text and the clinic logo.
        /// </summary>
        public void Initialize()
        {
            SizeF filme = tamanhoDoFilme();
            dorneZa = new DorneZa();
            dorneZa.filmWidthMilimmeters = filme.Width;
            dorneZa.filmHeightMilimmeters = filme.Height;
            dorneZa.marginLeftMilimmeters = Config.marginLeft;
            dorneZa.marginRightMilimmeters = Config.marginRight;
            dorneZa.marginTopMilimmeters = Config.marginTop;
            dorneZa.marginBottomMilimmeters = Config.marginBottom;
            dorneZa.layout = Globals.selectedLayout;
            // A copy, so later changes to the global list do not change the film's patients.
            pacientesDoFilme = new List<Paciente>(Globals.listSelectedPatients);

            Image logo = lerLogo();
            // The loop stops at the smaller count: with 4 areas and 2 patients, only the first two
            // areas get a label and a logo.
            for (int i = 0; i < Globals.selectedLayout.patArea.Count && i < pacientesDoFilme.Count; i++)
            {
                patientArea area = Globals.selectedLayout.patArea[i];
                // Reset because the layout object is reused from one film to the next.
                area.numImages = 0;
                area.lblPatInfo.Text = textoDoPaciente(pacientesDoFilme[i]);
                area.lblPatInfo.AutoSize = true;
                area.lblPatInfo.BackColor = Color.Transparent;
                area.lblPatInfo.ForeColor = Config.whiteFilm ? Color.Black : Color.White;
                // Stored as fractions of the film (the area's bound plus the margin), so
                // redimensionar can place the label at any scale.
                area.lblLeftPercent = area.LeftBoundRatio + dorneZa.marginLeftPercent;
                area.lblTopPercent = area.TopBoundRatio + dorneZa.marginTopPercent;
                ptCanvas.Controls.Add(area.lblPatInfo);
                area.Logo = logo;
                if (logo != null)
                {
                    // The logo is 25 mm wide, in the top right corner of the area.
                    area.logoDimensionPercent = 25 / filme.Width;
                    // Example: on a 200 mm film the logo takes 0.125 of the width; with an area
                    // right bound of 0.5 and a right margin of 0.05, its left edge sits at 0.325.
                    area.logoLeftPercent = area.RightBoundRatio - dorneZa.marginRightPercent - area.logoDimensionPercent;
                    area.logoTopPercent = area.TopBoundRatio + dorneZa.marginTopPercent;
                    area.logo = new PictureBoxPlus();
                    area.logo.image = logo;
                    area.logo.BackgroundImage = logo;
                    area.logo.BackgroundImageLayout = ImageLayout.Stretch;
                    ptCanvas.Controls.Add(area.logo);
                }
            }
            // Set before showCanvas, so the film counts as laid out from then on.
            lastScreen = "dorneZaScreen";
            showCanvas();
        }

        private void btnModelos_Click(object sender, EventArgs e)
        {
            escolherModelo();
        }
        #endregion

        #region filme
        /// <summary>
        /// The film in millimetres: the DICOM film size for a DICOM printer, the paper size
        /// otherwise, turned to the layout's orientation.
        /// </summary>
        public SizeF tamanhoDoFilme()
        {
            if (Config.printerType == "DICOM")
            {
                // The DICOM film size is used as configured, without the orientation swap that
                // applies to paper.
                return new SizeF(DicomConfig.filmWidthmm, DicomConfig.filmHeightmm);
            }
            // Example: 210×297 paper gives 297×210 for "landscape" and 210×297 for any other
            // orientation.
            float menor = Math.Min(Config.paperWidth, Config.paperHeight);
            float maior = Math.Max(Config.paperWidth, Config.paperHeight);
            if (Globals.layoutOrientation == "landscape")
                return new SizeF(maior, menor);
            return new SizeF(menor, maior);
        }

        /// <summary>
        /// Fits the film into the screen and puts everything on it back in its place.
        /// </summary>
        private void redimensionar()
        {
            if (dorneZa == null)
                return;
            float largura = dorneZa.filmWidthMilimmeters;
            float altura = dorneZa.filmHeightMilimmeters;
            // Same fit as the periapical film: 20 pixels of border, and the scale never falls
            // below 0.1.
            escala = Math.Max(0.1f, Math.Min((pnlFilme.Width - 20) / largura, (pnlFilme.Height - 20) / altura));
            ptCanvas.Size = new Size((int)(largura * escala), (int)(altura * escala));
            ptCanvas.Location = new Point((pnlFilme.Width - ptCanvas.Width) / 2, (pnlFilme.Height - ptCanvas.Height) / 2);
            ptCanvas.BackColor = Config.whiteFilm ? Color.White : Color.Black;

            foreach (patientArea area in dorneZa.layout.patArea)
            {
                // A 3 mm text height in pixels at the current scale, so the label keeps its size
                // relative to the film.
                area.lblPatInfo.Font = new Font("Arial", 3 * escala, GraphicsUnit.Pixel);
                area.lblPatInfo.Location = naTela(area.lblLeftPercent, area.lblTopPercent);
                if (area.logo != null && !area.logo.IsDisposed)
                {
                    area.logo.Location = naTela(area.logoLeftPercent, area.logoTopPercent);
                    area.logo.Width = (int)(area.logoDimensionPercent * ptCanvas.Width);
                    // Keeps the logo's proportions: a 50 px wide box for a 200×100 logo is 25 px
                    // tall.
                    area.logo.Height = area.logo.Width * area.Logo.Height / area.Logo.Width;
                }
            }
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                // An odd number of quarter turns (1 or 3) swaps the width and height the image
                // takes on the film.
                bool deitada = im.flipCWNumber % 2 == 1;
                im.Width = (int)((deitada ? im.heightInMillimeter : im.widthInMillimeter) * escala);
                im.Height = (int)((deitada ? im.widthInMillimeter : im.heightInMillimeter) * escala);
                // Example: an area spanning 0.5 to 1.0 of the width and a percentLeft of 0.2 place
                // the image at 0.6 of the canvas width.
                im.Location = naTela(im.patArea.LeftBoundRatio + im.percentLeft * (im.patArea.RightBoundRatio - im.patArea.LeftBoundRatio),
                    im.patArea.TopBoundRatio + im.percentTop * (im.patArea.BottomBoundRatio - im.patArea.TopBoundRatio));
            }
            foreach (EditableLabel nota in notesList)
            {
                // The font is rebuilt because its pixel size depends on escala.
                nota.Font = fonteDaNota(nota);
                nota.Location = naTela(nota.percentLeft, nota.percentTop);
            }
            ptCanvas.Invalidate();
        }

        private Point naTela(float percentLeft, float percentTop)
        {
            // Fractions of the canvas become pixels, truncated toward zero.
            return new Point((int)(percentLeft * ptCanvas.Width), (int)(percentTop * ptCanvas.Height));
        }

        /// <summary>
        /// The patient areas and the margins, drawn as dotted lines.
        /// </summary>
        private void ptCanvas_Paint(object sender, PaintEventArgs e)
        {
            if (dorneZa == null)
                return;
            using (Pen caneta = new Pen(Color.Gray))
            {
                caneta.DashStyle = DashStyle.Dot;
                foreach (patientArea area in dorneZa.layout.patArea)
                {
                    // The −1 keeps the right and bottom edges inside an area that reaches the
                    // canvas edge.
                    e.Graphics.DrawRectangle(caneta, area.LeftBoundRatio * ptCanvas.Width, area.TopBoundRatio * ptCanvas.Height,
                        (area.RightBoundRatio - area.LeftBoundRatio) * ptCanvas.Width - 1, (area.BottomBoundRatio - area.TopBoundRatio) * ptCanvas.Height - 1);
                }
                e.Graphics.DrawRectangle(caneta, dorneZa.marginLeftPercent * ptCanvas.Width, dorneZa.marginTopPercent * ptCanvas.Height,
                    (1 - dorneZa.marginLeftPercent - dorneZa.marginRightPercent) * ptCanvas.Width,
                    (1 - dorneZa.marginTopPercent - dorneZa.marginBottomPercent) * ptCanvas.Height);
            }
        }

        /// <summary>
        /// The patient's text as Config.infoPacienteImpressao asks for it; "#" starts a line.
        /// </summary>
        public static string textoDoPaciente(Paciente paciente)
        {
            // Falls back to the stored birth-date text when the age is not asked for or the date
            // does not parse.
            string idade = paciente.DataDeNascimento;
            DateTime nascimento;
            if (Config.imprimirIdadeOuDataNasc == "Idade" && DateTime.TryParse(paciente.DataDeNascimento, out nascimento))
            {
                // Calendar months between the dates, less one when today's day of the month is
                // before the birth day: 168 months by month count, born on the 20th, seen on the
                // 10th, gives 167, shown as 13 years.
                int meses = (DateTime.Today.Year - nascimento.Year) * 12 + DateTime.Today.Month - nascimento.Month;
                if (DateTime.Today.Day < nascimento.Day)
                    meses--;
                idade = meses >= 12 ? (meses / 12) + " " + Rotulos.anos : meses + " " + Rotulos.meses;
            }
            // Each placeholder is replaced with the patient's data, and every "#" becomes a line
            // break.
            return Config.infoPacienteImpressao
                .Replace("[COD]", paciente.Codigo)
                .Replace("[NOME]", paciente.Nome)
                .Replace("[IDADE]", idade)
                .Replace("[DR]", paciente.NomeDoDentista)
                .Replace("[DATA]", DateTime.Today.ToShortDateString())
                .Replace("#", "\n");
        }

        public static Image lerLogo()
        {
            if (!File.Exists(Config.logoPath))
                return null;
            // Reading the bytes into memory first leaves the image independent of a file handle on
            // the logo.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(Config.logoPath)));
        }
        #endregion

        #region imagens
        /// <summary>
        /// Lists the radiographs of the selected patients as thumbnails.
        /// </summary>
        public void listarMiniaturas(FlowLayoutPanel painel, MouseEventHandler aoSoltar)
        {
            // The panel's earlier thumbnails are removed before the list is built again.
            painel.Controls.Clear();
            foreach (Paciente paciente in Globals.listSelectedPatients)
            {
                foreach (Radiografia rad in paciente.Radiografias)
                {
                    PictureBoxPlus origem = rad.thumbPictureBox;
                    PictureBoxPlus pb = new PictureBoxPlus();
                    pb.imageName = origem.imageName;
                    pb.BackgroundImage = origem.BackgroundImage;
                    pb.BackgroundImageLayout = ImageLayout.Zoom;
                    pb.BackColor = Color.Black;
                    pb.Size = new Size(150, 110);
                    // The caller supplies the release handler, so this screen and the periapical
                    // film share the same thumbnail list with different behaviour.
                    pb.MouseUp += aoSoltar;
                    painel.Controls.Add(pb);
                }
            }
        }

        /// <summary>
        /// A thumbnail released over the film becomes an image in the patient area under it.
        /// </summary>
        private void miniatura_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBoxPlus miniatura = (PictureBoxPlus)sender;
            // The mouse stays captured by the thumbnail, so the release point is converted from
            // its coordinates, through the screen, to the canvas.
            Point ponto = ptCanvas.PointToClient(miniatura.PointToScreen(e.Location));
            if (e.Button != MouseButtons.Left || !ptCanvas.ClientRectangle.Contains(ponto))
                return;
            patientArea area;
            try
            {
                // An ArgumentOutOfRangeException from getImageArea is taken to mean there is no
                // patient area under the point.
                area = dorneZa.getImageArea((float)ponto.X / ptCanvas.Width, (float)ponto.Y / ptCanvas.Height);
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show(Mensagens.ArrasteImagemParaAreaVazia);
                return;
            }

            Image imagem = dataManager.LerImagem(Config.pastaDeImagens + miniatura.imageName + ".jpg");
            XrayImage im = new XrayImage();
            im.imageName = miniatura.imageName;
            im.patArea = area;
            // Pixels over dots per inch give inches, times 25.4 gives millimetres: 1200 px at 300
            // dpi is 101.6 mm.
            im.widthInMillimeter = imagem.Width / imagem.HorizontalResolution * 25.4f;
            im.heightInMillimeter = imagem.Height / imagem.VerticalResolution * 25.4f;
            // The full image is only read for its size; on screen the thumbnail's image is shown,
            // stretched.
            imagem.Dispose();
            im.BackgroundImage = miniatura.BackgroundImage;
            im.BackgroundImageLayout = ImageLayout.Stretch;
            im.Size = new Size((int)(im.widthInMillimeter * escala), (int)(im.heightInMillimeter * escala));
            // The new image is centred on the point where the thumbnail was released.
            im.Location = new Point(ponto.X - im.Width / 2, ponto.Y - im.Height / 2);
            im.MouseDown += imagem_MouseDown;
            im.MouseMove += imagem_MouseMove;
            im.MouseUp += imagem_MouseUp;
            im.Paint += imagem_Paint;
            ptCanvas.Controls.Add(im);
            im.BringToFront();
            area.numImages++;
            dorneZa.AddImage(im);
            Workflow.canvasImgList.Add(im);
            // Called after the image is placed on the canvas, so its pixel position can be stored
            // as a fraction of its patient area.
            guardarPosicao(im);
            selecionar(im);
        }

        /// <summary>
        /// Keeps the image's place as fractions of its patient area.
        /// </summary>
        private void guardarPosicao(XrayImage im)
        {
            float left = (float)im.Left / ptCanvas.Width;
            float top = (float)im.Top / ptCanvas.Height;
            // Example: canvas 600 px wide, image Left 330, area from 0.5 to 1.0 → left 0.55 →
            // (0.55 − 0.5) / 0.5 = 0.1.
            im.percentLeft = (left - im.patArea.LeftBoundRatio) / (im.patArea.RightBoundRatio - im.patArea.LeftBoundRatio);
            im.percentTop = (top - im.patArea.TopBoundRatio) / (im.patArea.BottomBoundRatio - im.patArea.TopBoundRatio);
        }

        private void selecionar(XrayImage escolhida)
        {
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                // Passing null deselects every image.
                im.selected = im == escolhida;
                im.Invalidate();
            }
        }

        private void imagem_Paint(object sender, PaintEventArgs e)
        {
            XrayImage im = (XrayImage)sender;
            if (im.selected)
            {
                using (Pen caneta = new Pen(Color.FromArgb(60, 128, 225), 3))
                {
                    // The rectangle is inset so the 3 px pen stays inside the control.
                    e.Graphics.DrawRectangle(caneta, 1, 1, im.Width - 3, im.Height - 3);
                }
            }
        }

        private void imagem_MouseDown(object sender, MouseEventArgs e)
        {
            XrayImage im = (XrayImage)sender;
            // The arrow keys reach ProcessCmdKey only with the focus on this screen.
            this.Focus();
            selecionar(im);
            im.BringToFront();
            // Stores the grab point negated, so the image keeps that point under the cursor while
            // it is dragged.
            im.offset = new Point(-e.X, -e.Y);
            arrastandoImagem = e.Button == MouseButtons.Left;
        }

        private void imagem_MouseMove(object sender, MouseEventArgs e)
        {
            if (!arrastandoImagem)
                return;
            XrayImage im = (XrayImage)sender;
            Point ponto = ptCanvas.PointToClient(im.PointToScreen(e.Location));
            im.Location = new Point(ponto.X + im.offset.X, ponto.Y + im.offset.Y);
        }

        private void imagem_MouseUp(object sender, MouseEventArgs e)
        {
            if (!arrastandoImagem)
                return;
            arrastandoImagem = false;
            // The new place is stored only when the drag ends, so a resize afterwards keeps it.
            guardarPosicao((XrayImage)sender);
        }

        /// <summary>
        /// The arrow keys move the selected images a millimetre at a time.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys are taken only while the film editor shows; on any other screen they pass
            // on.
            if (pnlEdicao.Visible)
            {
                switch (keyData)
                {
                    case Keys.Up: moverImagens(Globals.directionArrows.up); return true;
                    case Keys.Down: moverImagens(Globals.directionArrows.down); return true;
                    case Keys.Left: moverImagens(Globals.directionArrows.left); return true;
                    case Keys.Right: moverImagens(Globals.directionArrows.right); return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void moverImagens(Globals.directionArrows direcao)
        {
            // One millimetre in pixels, at least 1: escala 2.7 gives a 2 px step.
            int passo = Math.Max(1, (int)escala);
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                if (!im.selected)
                    continue;
                switch (direcao)
                {
                    case Globals.directionArrows.up: im.Top -= passo; break;
                    case Globals.directionArrows.down: im.Top += passo; break;
                    case Globals.directionArrows.left: im.Left -= passo; break;
                    case Globals.directionArrows.right: im.Left += passo; break;
                }
                guardarPosicao(im);
            }
        }

        /// <summary>
        /// Turns the selected images a quarter turn clockwise about their centre.
        /// </summary>
        private void btnGirar_Click(object sender, EventArgs e)
        {
            foreach (XrayImage im in Workflow.canvasImgList)
            {
                if (!im.selected)
                    continue;
                // The rotation acts on the bitmap returned by paraArgb, which then becomes the
                // image's background.
                Bitmap girada = ImageProcessing.paraArgb(im.BackgroundImage);
                girada.RotateFlip(RotateFlipType.Rotate90FlipNone);
                im.BackgroundImage = girada;
                // The turn count drives the width and height swap in redimensionar and the
                // rotation of the printed image.
                im.flipCWNumber++;
                Point centro = new Point(im.Left + im.Width / 2, im.Top + im.Height / 2);
                // Swaps the size about the same centre: 100×40 centred at (200,200) becomes 40×100
                // placed at (180,150).
                im.Size = new Size(im.Height, im.Width);
                im.Location = new Point(centro.X - im.Width / 2, centro.Y - im.Height / 2);
                guardarPosicao(im);
            }
        }

        private void btnRemover_Click(object sender, EventArgs e)
        {
            removerImagensSelecionadas();
        }

        private void removerImagensSelecionadas()
        {
            if (dorneZa == null)
                return;
            // FindAll returns a separate list, so images can be removed from canvasImgList inside
            // the loop.
            foreach (XrayImage im in Workflow.canvasImgList.FindAll(i => i.selected))
            {
                ptCanvas.Controls.Remove(im);
                Workflow.canvasImgList.Remove(im);
                im.Dispose();
            }
            dorneZa.RemoveImage();
        }
        #endregion

        #region notas
        private void btnAnotar_Click(object sender, EventArgs e)
        {
            // Blank text does not arm a note.
            if (txtNota.Text.Trim() != "")
            {
                EditableLabelController.NewTextNote();
            }
        }

        /// <summary>
        /// With a note armed, a click on the film puts the note's text there.
        /// </summary>
        private void ptCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the empty film with no note armed clears the image selection.
            if (!EditableLabelController.IsNewTextNote())
            {
                selecionar(null);
                return;
            }
            EditableLabel nota = new EditableLabel();
            nota.Text = txtNota.Text.Trim();
            nota.ForeColor = Config.whiteFilm ? Color.Black : Color.White;
            // Stored as fractions of the canvas, so redimensionar can place the note at any scale.
            nota.percentLeft = (float)e.X / ptCanvas.Width;
            nota.percentTop = (float)e.Y / ptCanvas.Height;
            // The width fraction is taken from the font and the film's width in millimetres.
            nota.percentWidth = EditableLabelController.GetTextWidthPercent(nota.fontFamily, nota.fontSize, nota.Text, (int)dorneZa.filmWidthMilimmeters);
            nota.Font = fonteDaNota(nota);
            nota.Location = e.Location;
            nota.MouseDown += (s, ev) => EditableLabelController.HandleMouseDownEvent(s, ev, ptCanvas, Control.MousePosition, Control.ModifierKeys, notesList);
            nota.MouseMove += (s, ev) => EditableLabelController.HandleMouseMoveEvent(s, ev, ptCanvas, Control.MousePosition, notesList);
            nota.MouseUp += EditableLabelController.HandleMouseUpEvent;
            notesList.Add(nota);
            ptCanvas.Controls.Add(nota);
            nota.BringToFront();
            EditableLabelController.TextCreated();
            txtNota.Text = "";
        }

        private Font fonteDaNota(EditableLabel nota)
        {
            // Points to millimetres (×25.4/72), then to pixels: 12 pt is about 4.23 mm, or about
            // 8.47 px at escala 2.
            return new Font(nota.fontFamily, nota.fontSize * 25.4f / 72 * escala, GraphicsUnit.Pixel);
        }
        #endregion

        #region impressao
        /// <summary>
        /// The film as PrintFilm takes it: each image in millimetres of the film, the patient
        /// texts, the logos and the notes, back to front as the screen shows them.
        /// </summary>
        private PrintFilm montarFilme(PrintDocument documento)
        {
            PrintFilm filme = new PrintFilm(documento, new PrintPreviewDialog());
            // Index 0 of Controls is the front of the z-order, so walking from the last index adds
            // items back to front.
            for (int i = ptCanvas.Controls.Count - 1; i >= 0; i--)
            {
                Control c = ptCanvas.Controls[i];
                // Dividing by escala turns the pixel position back into millimetres of the film.
                float left = c.Left / escala;
                float top = c.Top / escala;
                // The type tests run in a fixed order, and a control that matches several of them
                // is handled by the first.
                if (c is XrayImage)
                {
                    XrayImage im = (XrayImage)c;
                    bool deitada = im.flipCWNumber % 2 == 1;
                    // The image is read from disk and turned by its quarter-turn count; for an odd
                    // count the stored width and height are given swapped.
                    filme.AddImageItem(imagemParaImpressao(im.imageName, im.flipCWNumber), left, top,
                        deitada ? im.heightInMillimeter : im.widthInMillimeter, deitada ? im.widthInMillimeter : im.heightInMillimeter, im.BadPositioned);
                }
                else if (c is EditableLabel)
                {
                    filme.AddNoteLabel((EditableLabel)c);
                }
                else if (c is PictureBoxPlus)
                {
                    PictureBoxPlus logo = (PictureBoxPlus)c;
                    filme.AddImageItem(logo.image, left, top, logo.Width / escala, logo.Height / escala, false);
                }
                else if (c is Label)
                {
                    filme.AddTextItem(c.Text, left, top);
                }
            }
            return filme;
        }

        /// <summary>
        /// The radiograph as it is saved, turned as it stands on the film.
        /// </summary>
        public Image imagemParaImpressao(string imageName, int giros)
        {
            Image imagem = dataManager.LerImagem(Config.pastaDeImagens + imageName + ".jpg");
            // Only the remainder counts: five turns give one.
            for (int i = 0; i < giros % 4; i++)
            {
                imagem.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }
            return imagem;
        }

        private void btnPrever_Click(object sender, EventArgs e)
        {
            // Preview and print use the film size stored when the film was laid out.
            imprimir(montarFilme, new SizeF(dorneZa.filmWidthMilimmeters, dorneZa.filmHeightMilimmeters), true);
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            imprimir(montarFilme, new SizeF(dorneZa.filmWidthMilimmeters, dorneZa.filmHeightMilimmeters), false);
        }

        /// <summary>
        /// Shows or prints a film on a page of the film's size: on the Windows printer, or, for a
        /// DICOM printer, as the Dcmprint folder's imageGrayscale.jpg sent by DicomPrint off the
        /// window's thread.
        /// </summary>
        internal void imprimir(Func<PrintDocument, PrintFilm> montar, SizeF filme, bool previa)
        {
            PrintDocument documento = new PrintDocument();
            documento.PrinterSettings.PrinterName = Config.printerName;
            // PaperSize takes hundredths of an inch, with the short side as width: 210 mm → 826.77
            // → 827. Landscape turns the page when the film is wider than it is tall.
            documento.DefaultPageSettings.PaperSize = new PaperSize(Rotulos.Filme,
                (int)Math.Round(Math.Min(filme.Width, filme.Height) / 25.4f * 100), (int)Math.Round(Math.Max(filme.Width, filme.Height) / 25.4f * 100));
            documento.DefaultPageSettings.Landscape = filme.Width > filme.Height;
            if (previa)
            {
                // Mono's preview draws the paper as it is given, not turned: it is given as the film stands.
                documento.DefaultPageSettings.PaperSize = new PaperSize(Rotulos.Filme, (int)Math.Round(filme.Width / 25.4f * 100), (int)Math.Round(filme.Height / 25.4f * 100));
                documento.DefaultPageSettings.Landscape = false;
            }
            // Zero margins put the page origin at the film's corner, where the millimetre
            // coordinates start.
            documento.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            // The builder receives the configured document, so it prints on a page of the film's
            // size.
            PrintFilm printFilm = montar(documento);
            if (previa)
            {
                printFilm.preview_();
            }
            else if (Config.printerType == "DICOM")
            {
                DicomPrint dicomPrint = new DicomPrint();
                dicomPrint.frmPrintStatus = new Forms.FormPrintStatus(dicomPrint);
                dicomPrint.frmPrintStatus.Show(this.FindForm());
                string arquivo = dicomPrint.printFilesPath + "\\imageGrayscale.jpg";
                // Renders the film to a grayscale file at the DICOM resolution and disposes the
                // returned image, then sends the file on a new thread. The status window is shown
                // first, so it is open while the print runs.
                printFilm.Print2Image(arquivo, filme.Width, filme.Height, DicomConfig.resolution, true).Dispose();
                new Thread(() => dicomPrint.print(arquivo)).Start();
            }
            else if (printFilm.CheckPrinterSetting())
            {
                printFilm.print();
            }
            else
            {
                MessageBox.Show(Mensagens.SelecioneUmaImpressora);
            }
        }
        #endregion
    }
}
