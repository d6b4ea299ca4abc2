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
            ClicarNoBotao(Barra(form, 1), "Montar layout");
            return Tela<ctrlImprimir>(form);
        }

        // Clicks the template thumbnail at index (1 landscape, 2 portrait, 3 periapical) and Next.
        public static System.Collections.Generic.List<string> Escolher(ctrlImprimir imp, int indice, DialogResult resposta = DialogResult.Yes)
        {
            ctrlSelecionaTemplate sel = imp.ctrlSelecionaTemplate1;
            Chamar(sel, "ImageLayout_Click", Achar<Panel>(sel, "panel1").Controls[indice], new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            return Responder(() => Chamar(sel, "btnNext_Click", null, EventArgs.Empty), resposta);
        }

        // Releases the thumbnail at index over the film at the fractions fx, fy of its size.
        public static DICOMPrintStudio.Tapete.XrayImage Soltar(ctrlImprimir imp, int indice, float fx, float fy)
        {
            Panel canvas = Campo<Panel>(imp, "ptCanvas");
            Control miniatura = Campo<FlowLayoutPanel>(imp, "pnlMiniaturas").Controls[indice];
            Point p = miniatura.PointToClient(canvas.PointToScreen(new Point((int)(fx * canvas.Width), (int)(fy * canvas.Height))));
            Chamar(imp, "miniatura_MouseUp", miniatura, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            return Workflow.canvasImgList.LastOrDefault();
        }

        // Fills the periapical slot at index with the thumbnail at miniatura.
        public static void Preencher(ctrlCustomTemplate ct, int miniatura, int slot)
        {
            Chamar(ct, "miniatura_MouseUp", Campo<FlowLayoutPanel>(ct, "pnlMiniaturas").Controls[miniatura], new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            RectangleF r = Campo<System.Collections.Generic.List<RectangleF>>(ct, "slots")[slot];
            float escala = Campo<float>(ct, "escala");
            Chamar(ct, "ptCanvas_MouseDown", Campo<Panel>(ct, "ptCanvas"), new MouseEventArgs(MouseButtons.Left, 1, (int)((r.X + r.Width / 2) * escala), (int)((r.Y + r.Height / 2) * escala), 0));
        }

        public static string Mensagem(string nome)
        {
            return new System.Resources.ResourceManager("DICOMPrintStudio.Resources.Mensagens", typeof(frmMainForm).Assembly).GetString(nome);
        }

        static string pastaPdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        // Runs the print and returns the page the paper printer wrote, as a PNG at 10 pixels per mm.
        static Bitmap PaginaImpressa(Action imprimir)
        {
            Directory.CreateDirectory(pastaPdf);
            string[] antes = Directory.GetFiles(pastaPdf);
            imprimir();
            string pdf = null;
            for (int i = 0; i < 300 && pdf == null; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                pdf = Directory.GetFiles(pastaPdf).Except(antes).FirstOrDefault(f => f.EndsWith(".pdf") && new FileInfo(f).Length > 0);
            }
            Assert.NotNull(pdf);
            System.Threading.Thread.Sleep(1000);
            string png = Path.Combine(Path.GetTempPath(), "pagina" + NovoCodigo());
            Process.Start("pdftoppm", "-r 254 -png -singlefile \"" + pdf + "\" " + png).WaitForExit();
            return new Bitmap(png + ".png");
        }

        [Fact]
        public void ModelosConformeOsPacientesAvisosEVoltarAoFilme()
        {
            frmMainForm form = Abrir();
            ctrlImprimir imp = AbrirFilme(form);
            ctrlSelecionaTemplate sel = imp.ctrlSelecionaTemplate1;
            Panel painel = Achar<Panel>(sel, "panel1");
            Assert.True(sel.Visible);
            // The highlight, then landscape, portrait and periapical.
            Assert.Equal(4, painel.Controls.Count);
            foreach (var esperado in new[] { new[] { 2, 3 }, new[] { 3, 5 }, new[] { 4, 3 }, new[] { 1, 4 } })
            {
                typeof(frmMainForm).Assembly.GetType("DICOMPrintStudio.Tapete.Globals").GetField("selectedPatientCount").SetValue(null, esperado[0]);
                sel.Visible = false;
                sel.Visible = true;
                Assert.Equal(esperado[1], painel.Controls.Count);
            }

            // Next with no thumbnail chosen stays.
            Assert.Empty(Responder(() => Chamar(sel, "btnNext_Click", null, EventArgs.Empty)));
            Assert.True(sel.Visible);
            Config.printerName = "";
            Assert.Equal(new[] { Mensagem("SelecioneUmaImpressora") }, Escolher(imp, 1));
            Config.LoadXMLConfigs();
            Config.paperWidth = 0;
            Assert.Equal(new[] { "É necessário Configurar um tamanho de filme" }, Escolher(imp, 1));
            Config.LoadXMLConfigs();

            Assert.Empty(Escolher(imp, 2));
            Assert.False(sel.Visible);
            Assert.Equal("dorneZaScreen", imp.lastScreen);
            Panel canvas = Campo<Panel>(imp, "ptCanvas");
            Assert.True(canvas.Visible);
            // Portrait A4.
            Assert.Equal(210f / 297, (float)canvas.Width / canvas.Height, 2);

            ClicarNoItem(imp, "btnModelos");
            Assert.True(sel.Visible);
            PictureBox anterior = Achar<PictureBox>(sel, "btnLeft");
            Assert.True(anterior.Visible);
            Chamar(sel, "btnLeft_Click", anterior, EventArgs.Empty);
            Assert.False(sel.Visible);
            Assert.True(canvas.Visible);
            form.Close();
        }
    }
}
