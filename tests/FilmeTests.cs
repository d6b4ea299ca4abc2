/*
 * Drives the film layout screen through its private handlers. Each test opens a new patient with
 * two radiographs, chooses a template and checks the film, the notes and the printed page. The
 * static helpers build on one another: AbrirFilme reaches the screen, Escolher picks a template,
 * Soltar and Preencher place thumbnails, and PaginaImpressa turns a print into a bitmap that is
 * probed pixel by pixel. Private fields and handlers are reached by reflection, so renaming them
 * in the program breaks these tests without a compile error. Each test that changes Config reloads
 * it from the XML file afterwards, so later tests see the stored settings.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DICOMPrintStudio;
using DICOMPrintStudio.Controls;
using Xunit;
using static Tests.Programa;

namespace Tests
{
    /// <summary>
    /// Step 3 of an opened patient: the film laid out from a template and printed on the paper
    /// printer, a CUPS printer that writes PDF files to ~/PDF.
    /// </summary>
    [Collection("Programa")]
    [Trait("Category", "OpenCv")]
    public class FilmeTests
    {
        /// <summary>
        /// Reads a private instance field by reflection. With these flags GetField searches only
        /// the runtime type, so a private field declared in a base class is not found and GetValue
        /// then fails on null. The cast needs T to match the field's type exactly, as with float,
        /// which is unboxed.
        /// </summary>
        public static T Campo<T>(object alvo, string nome)
        {
            return (T)alvo.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alvo);
        }

        // A new patient with two 600x400 radiographs at 300 ppi (50.8 x 33.9 mm), at step 3.
        public static ctrlImprimir AbrirFilme(frmMainForm form)
        {
            Paciente paciente = Criar(form, NovoCodigo(), "Lucia Prado");
            string pasta = Path.Combine(Path.GetTempPath(), "rx" + NovoCodigo());
            paciente.NovaRadiografiaImportada(new DataManager().LerImagemImportada(ImagensTests.Radiografia(pasta, "a.jpg")));
            paciente.NovaRadiografiaImportada(new DataManager().LerImagemImportada(ImagensTests.Radiografia(pasta, "b.jpg")));
            // The button on the second bar moves the opened patient to step 3, and Tela returns
            // the screen the form then shows.
            ClicarNoBotao(Barra(form, 1), "Montar layout");
            return Tela<ctrlImprimir>(form);
        }

        // Clicks the template thumbnail at index (1 landscape, 2 portrait, 3 periapical) and Next.
        public static System.Collections.Generic.List<string> Escolher(ctrlImprimir imp, int indice, DialogResult resposta = DialogResult.Yes)
        {
            ctrlSelecionaTemplate sel = imp.ctrlSelecionaTemplate1;
            // The click handler gets the thumbnail panel as its sender. Index 0 of pnlLayouts is
            // the highlight, so template thumbnails start at 1.
            Chamar(sel, "ImageLayout_Click", Achar<Panel>(sel, "pnlLayouts").Controls[indice], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // Next may show message boxes. Responder answers each one with resposta and returns
            // their texts, so the list is empty when none appeared.
            return Responder(() => Chamar(sel, "btnNext_Click", null, EventArgs.Empty), resposta);
        }

        // Releases the thumbnail at index over the film at the fractions fx, fy of its size.
        public static DICOMPrintStudio.Tapete.XrayImage Soltar(ctrlImprimir imp, int indice, float fx, float fy)
        {
            Panel canvas = Campo<Panel>(imp, "ptCanvas");
            Control miniatura = Campo<FlowLayoutPanel>(imp, "pnlMiniaturas").Controls[indice];
            // The handler reads the position relative to the thumbnail, so the film point goes to
            // screen coordinates and back into the thumbnail's. For example, fx 1.5 lies half a
            // film width past the film's right edge.
            Point p = miniatura.PointToClient(canvas.PointToScreen(new Point((int)(fx * canvas.Width), (int)(fy * canvas.Height))));
            Chamar(imp, "miniatura_MouseUp", miniatura, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            // The dropped image is the last entry of the shared list, or null when nothing was
            // dropped.
            return Workflow.canvasImgList.LastOrDefault();
        }

        // Fills the periapical slot at index with the thumbnail at miniatura.
        public static void Preencher(ctrlCustomTemplate ct, int miniatura, int slot)
        {
            // Releasing the thumbnail first makes it the pending one, and the click on the canvas
            // that follows places it.
            Chamar(ct, "miniatura_MouseUp", Campo<FlowLayoutPanel>(ct, "pnlMiniaturas").Controls[miniatura], new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // Slots are in millimetres and escala is canvas pixels per millimetre, so the click
            // lands at the slot's centre in canvas pixels.
            RectangleF r = Campo<System.Collections.Generic.List<RectangleF>>(ct, "slots")[slot];
            float escala = Campo<float>(ct, "escala");
            Chamar(ct, "ptCanvas_MouseDown", Campo<Panel>(ct, "ptCanvas"), new MouseEventArgs(MouseButtons.Left, 1, (int)((r.X + r.Width / 2) * escala), (int)((r.Y + r.Height / 2) * escala), 0));
        }

        public static string Mensagem(string nome)
        {
            // Reads the expected text from the program's own resources, so the assertion follows
            // its wording.
            return new System.Resources.ResourceManager("DICOMPrintStudio.Resources.Mensagens", typeof(frmMainForm).Assembly).GetString(nome);
        }

        /// <summary>
        /// The folder is compared before and after each print to find the newly written file.
        /// </summary>
        static string pastaPdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        // Runs the print and returns the page the paper printer wrote, as a PNG at 10 pixels per mm.
        static Bitmap PaginaImpressa(Action imprimir)
        {
            Directory.CreateDirectory(pastaPdf);
            // A snapshot of the existing files, so an older PDF is never taken for the new page.
            string[] antes = Directory.GetFiles(pastaPdf);
            imprimir();
            string pdf = null;
            // Polls up to 300 times at 100 ms, about 30 seconds. DoEvents keeps the UI message
            // loop running while waiting, and a file counts only once it is a non-empty .pdf.
            for (int i = 0; i < 300 && pdf == null; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                pdf = Directory.GetFiles(pastaPdf).Except(antes).FirstOrDefault(f => f.EndsWith(".pdf") && new FileInfo(f).Length > 0);
            }
            Assert.NotNull(pdf);
            // A non-empty file may still be growing, so the test waits another second before
            // converting it.
            System.Threading.Thread.Sleep(1000);
            string png = Path.Combine(Path.GetTempPath(), "pagina" + NovoCodigo());
            // 254 dpi is 10 pixels per millimetre (254 / 25.4), so a landscape A4 page of 297 x
            // 210 mm becomes about 2970 x 2100 pixels. With -singlefile, pdftoppm writes one file
            // and adds .png to the given name.
            Process.Start("pdftoppm", "-r 254 -png -singlefile \"" + pdf + "\" " + png).WaitForExit();
            return new Bitmap(png + ".png");
        }

        [Fact]
        public void ModelosConformeOsPacientesAvisosEVoltarAoFilme()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            ctrlSelecionaTemplate sel = imp.ctrlSelecionaTemplate1;
            Panel painel = Achar<Panel>(sel, "pnlLayouts");
            Assert.True(sel.Visible);
            // The highlight, then landscape, portrait and periapical.
            Assert.Equal(4, painel.Controls.Count);
            // The search screen and back to the opened patient: still the templates of one.
            ClicarNoBotao(Barra(form, 0), "Buscar");
            Barra(form, 0).Items[2].PerformClick();
            ClicarNoBotao(Barra(form, 1), "Montar layout");
            Assert.Equal(4, painel.Controls.Count);
            // Each pair is a selected patient count and the number of controls pnlLayouts should
            // then hold, highlight included. For example, 3 patients give 5.
            foreach (var esperado in new[] { new[] { 2, 3 }, new[] { 3, 5 }, new[] { 4, 3 }, new[] { 1, 4 } })
            {
                typeof(frmMainForm).Assembly.GetType("DICOMPrintStudio.Tapete.Globals").GetField("selectedPatientCount").SetValue(null, esperado[0]);
                // Hiding and showing the selector makes it rebuild its thumbnails for the new
                // count.
                sel.Visible = false;
                sel.Visible = true;
                Assert.Equal(esperado[1], painel.Controls.Count);
            }

            // Next with no thumbnail chosen stays.
            Assert.Empty(Responder(() => Chamar(sel, "btnNext_Click", null, EventArgs.Empty)));
            Assert.True(sel.Visible);
            // An empty printer name must stop Next with the resource message. Reloading the XML
            // settings afterwards restores the printer before the next check.
            Config.printerName = "";
            Assert.Equal(new[] { Mensagem("SelecioneUmaImpressora") }, Escolher(imp, 1));
            Config.LoadXMLConfigs();
            // A zero paper width is refused with its own, literal message.
            Config.paperWidth = 0;
            Assert.Equal(new[] { "É necessário Configurar um tamanho de filme" }, Escolher(imp, 1));
            Config.LoadXMLConfigs();

            // A valid choice shows no message, hides the selector and leaves the film canvas
            // showing.
            Assert.Empty(Escolher(imp, 2));
            Assert.False(sel.Visible);
            Assert.Equal("dorneZaScreen", imp.lastScreen);
            Panel canvas = Campo<Panel>(imp, "ptCanvas");
            Assert.True(canvas.Visible);
            // Portrait A4.
            Assert.Equal(210f / 297, (float)canvas.Width / canvas.Height, 2);

            // Opening the templates again and pressing the left arrow returns to the film without
            // choosing a template.
            ClicarNoItem(imp, "btnModelos");
            Assert.True(sel.Visible);
            PictureBox anterior = Achar<PictureBox>(sel, "btnLeft");
            Assert.True(anterior.Visible);
            Chamar(sel, "btnLeft_Click", anterior, EventArgs.Empty);
            Assert.False(sel.Visible);
            Assert.True(canvas.Visible);
            form.Close();
        }

        [Fact]
        public void MontaOFilmeComTextoLogoImagensENota()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            Escolher(imp, 1);
            Panel canvas = Campo<Panel>(imp, "ptCanvas");
            Label texto = canvas.Controls.OfType<Label>().Single();
            // The expected age counts years from 15 March 1990, one fewer while today is still
            // before 15 March.
            int anos = DateTime.Today.Year - 1990 - (DateTime.Today < new DateTime(DateTime.Today.Year, 3, 15) ? 1 : 0);
            Assert.Equal(Workflow.PacienteAtual.Codigo + " - Lucia Prado\n" + anos + " anos\nDr. Souza - " + DateTime.Today.ToString("dd/MM/yyyy"), texto.Text);
            // Before any radiograph is dropped, the film holds exactly one PictureBoxPlus, the
            // logo.
            Assert.Single(canvas.Controls.OfType<PictureBoxPlus>());
            Assert.Equal(2, Campo<FlowLayoutPanel>(imp, "pnlMiniaturas").Controls.Count);

            // Released outside the film, nothing; over it, the radiograph at its real size.
            Soltar(imp, 0, 1.5f, 0.5f);
            Assert.Empty(Workflow.canvasImgList);
            var imagem = Soltar(imp, 0, 0.5f, 0.5f);
            float escala = Campo<float>(imp, "escala");
            // 600 x 400 pixels at 300 ppi are 50.8 x 33.87 mm, and escala turns millimetres into
            // canvas pixels.
            Assert.Equal((int)(50.8f * escala), imagem.Width);
            Assert.Equal((int)(33.87f * escala), imagem.Height);
            Assert.True(imagem.selected);

            Point antes = imagem.Location;
            Chamar(imp, "imagem_MouseDown", imagem, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            // The click takes the keyboard to the film screen, where the arrow keys are handled.
            Assert.True(imp.ContainsFocus);
            Chamar(imp, "imagem_MouseMove", imagem, new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
            Chamar(imp, "imagem_MouseUp", imagem, new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
            // Dragging from (10,10) to (40,30) inside the image shifts it by (30,20).
            Assert.Equal(new Point(antes.X + 30, antes.Y + 20), imagem.Location);
            Message m = new Message();
            Chamar(imp, "ProcessCmdKey", m, Keys.Right);
            // The right arrow steps one millimetre, or at least one pixel when escala is below 1.
            Assert.Equal(antes.X + 30 + Math.Max(1, (int)escala), imagem.Left);

            ClicarNoItem(imp, "btnGirar");
            // After a quarter turn the 50.8 mm width becomes the height, and flipCWNumber counts
            // one clockwise turn.
            Assert.Equal((int)(50.8f * escala), imagem.Height);
            Assert.Equal(1, imagem.flipCWNumber);

            ToolStripTextBox caixa = (ToolStripTextBox)Item(imp, "txtNota");
            // A box a user can click and type into.
            Assert.InRange(caixa.Bounds.Width, 150, 170);
            caixa.Text = "Controle em 30 dias";
            ClicarNoItem(imp, "btnAnotar");
            // With btnAnotar pressed, a click on the film places the box's text as a note at the
            // click point.
            Chamar(imp, "ptCanvas_MouseDown", canvas, new MouseEventArgs(MouseButtons.Left, 1, 50, 60, 0));
            EditableLabel nota = canvas.Controls.OfType<EditableLabel>().Single();
            Assert.Equal("Controle em 30 dias", nota.Text);
            Assert.Equal(new Point(50, 60), nota.Location);
            // The note is dragged with the pointer.
            Point tela = canvas.PointToScreen(new Point(55, 65));
            // The real pointer is moved with xdotool before each synthetic event, so the screen
            // pointer matches the event's position.
            Mouse(tela.X, tela.Y);
            Chamar(nota, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Mouse(tela.X + 100, tela.Y + 40);
            Chamar(nota, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 105, 45, 0));
            Chamar(nota, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 105, 45, 0));
            // Moving the pointer by (100,40) from (50,60) gives (150,100). percentLeft holds the
            // left edge as a fraction of the film width.
            Assert.Equal(new Point(150, 100), nota.Location);
            Assert.Equal(150f / canvas.Width, nota.percentLeft, 3);

            // Two images selected, as radiographs deleted in step 2 are, leave together.
            var segunda = Soltar(imp, 1, 0.3f, 0.5f);
            // Both are marked selected by hand, so one Remover click has to take them together.
            imagem.selected = segunda.selected = true;
            ClicarNoItem(imp, "btnRemover");
            // The removed images must leave every list they were in: the shared list, the canvas
            // controls, dorneZa's imageList and the count of the patient area.
            Assert.Empty(Workflow.canvasImgList);
            Assert.Empty(canvas.Controls.OfType<DICOMPrintStudio.Tapete.XrayImage>());
            Assert.Empty(Campo<System.Collections.Generic.List<DICOMPrintStudio.Tapete.XrayImage>>(Campo<object>(imp, "dorneZa"), "imageList"));
            Assert.Equal(0, imagem.patArea.numImages);
            form.Close();
        }

        [Fact]
        public void PreveEImprimeOFilmeEmFilmePretoOuBrancoComMarcasDeCorte()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            Escolher(imp, 1);
            Soltar(imp, 0, 0.5f, 0.5f);
            // Another one just below the patient text, at (35, 38) mm.
            Soltar(imp, 1, 35f / 297, 38f / 210);

            // The preview shows the page as it prints, landscape; it is closed as a user closes it.
            bool previa = false, deitada = false;
            // The preview is modal, so a Windows Forms timer, whose Tick still fires inside the
            // dialog's message loop, inspects and closes it.
            Timer fechar = new Timer { Interval = 200 };
            fechar.Tick += (s, e) =>
            {
                foreach (PrintPreviewDialog d in Application.OpenForms.OfType<PrintPreviewDialog>().ToList())
                {
                    previa = true;
                    // Mono's preview draws the paper as its size gives it.
                    deitada = d.Document.DefaultPageSettings.PaperSize.Width > d.Document.DefaultPageSettings.PaperSize.Height;
                    d.Close();
                }
            };
            fechar.Start();
            ClicarNoItem(imp, "btnPrever");
            fechar.Stop();
            Assert.True(previa);
            Assert.True(deitada);

            // Landscape A4 at 10 pixels per mm: black film, the radiograph in the middle.
            using (Bitmap pagina = PaginaImpressa(() => ClicarNoItem(imp, "btnImprimir")))
            {
                Assert.InRange(pagina.Width, 2960, 2980);
                Assert.InRange(pagina.Height, 2090, 2110);
                // The probes are at 10 px/mm. (100,1500) is film away from any image, and
                // (1485,1050) is the page centre inside the light disc. 200 pixels, or 20 mm, left
                // of the centre is still within the 50.8 mm wide radiograph's gradient.
                Assert.True(pagina.GetPixel(100, 1500).R < 30);
                Assert.True(pagina.GetPixel(1485, 1050).R > 200);
                Assert.True(pagina.GetPixel(1485 - 200, 1050).R > 40);
                // The box behind the patient text fits the text and hides no image near it.
                Assert.True(pagina.GetPixel(350, 300).R > 60);
            }

            // On white film with crop marks, the background probe must now be light. The finally
            // block reloads the settings even when an assertion fails.
            Config.whiteFilm = true;
            Config.cropMarks = "True";
            try
            {
                using (Bitmap pagina = PaginaImpressa(() => ClicarNoItem(imp, "btnImprimir")))
                {
                    Assert.True(pagina.GetPixel(100, 1500).R > 200);
                    Assert.True(pagina.GetPixel(1485, 1050).R > 200);
                }
            }
            finally
            {
                Config.LoadXMLConfigs();
            }
            form.Close();
        }

        [Fact]
        public void PreencheOModeloPeriapicalEImprime()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            // Template 3 opens the periapical editor instead of the film canvas.
            Escolher(imp, 3);
            ctrlCustomTemplate ct = imp.ctrlCustomTemplate1;
            Assert.True(ct.Visible);
            var slots = Campo<System.Collections.Generic.List<RectangleF>>(ct, "slots");
            Assert.Equal(15, slots.Count);
            // Thumbnail 0 goes to slot 0 and thumbnail 1 to slot 6. Slot 1 stays empty, as the
            // later null check and dark pixel confirm.
            Preencher(ct, 0, 0);
            Preencher(ct, 1, 6);
            var imagens = Campo<System.Collections.Generic.List<PictureBoxPlus>>(ct, "imagensDosSlots");
            Assert.NotNull(imagens[0]);
            Assert.NotNull(imagens[6]);
            Assert.Null(imagens[1]);

            // The periapical editor's own imprimir handler is invoked directly with false.
            using (Bitmap pagina = PaginaImpressa(() => Chamar(ct, "imprimir", false)))
            {
                // The radiographs fill the slots' width (31 mm) in their middle.
                Assert.True(pagina.GetPixel((int)((slots[0].X + 15.5f) * 10), (int)((slots[0].Y + 20.5f) * 10)).R > 200);
                Assert.True(pagina.GetPixel((int)((slots[6].X + 15.5f) * 10), (int)((slots[6].Y + 20.5f) * 10)).R > 200);
                // Slot 1 received nothing, so the point 15.5 mm across and 20.5 mm down from its
                // corner stays dark film.
                Assert.True(pagina.GetPixel((int)((slots[1].X + 15.5f) * 10), (int)((slots[1].Y + 20.5f) * 10)).R < 30);
            }
            form.Close();
        }

        [Fact]
        public void OutroModeloPedeConfirmacaoEEsvaziaOFilme()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            Escolher(imp, 1);
            Soltar(imp, 0, 0.5f, 0.5f);
            ClicarNoItem(imp, "btnModelos");
            // Answering No keeps the current film, and the one dropped image is still in the list.
            Assert.Equal(new[] { "Tem certeza que deseja escolher outro modelo? A impressão atual será perdida" }, Escolher(imp, 2, DialogResult.No));
            Assert.Single(Workflow.canvasImgList);
            // The same question answered Yes clears both the shared list and the canvas.
            Assert.Equal(new[] { "Tem certeza que deseja escolher outro modelo? A impressão atual será perdida" }, Escolher(imp, 2));
            Assert.Empty(Workflow.canvasImgList);
            Assert.Empty(Campo<Panel>(imp, "ptCanvas").Controls.OfType<DICOMPrintStudio.Tapete.XrayImage>());
            form.Close();
        }

        /// <summary>
        /// Moves the real screen pointer with xdotool, then pumps messages ten times at 20 ms,
        /// about 200 ms, so the move is processed before the next event.
        /// </summary>
        static void Mouse(int x, int y)
        {
            Process.Start("xdotool", "mousemove " + x + " " + y).WaitForExit();
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
