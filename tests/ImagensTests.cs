/*
 * Drives the radiograph editing screen through its private handlers. Each test uses a new patient
 * given two generated radiographs and checks the shown bitmap, the files on disk and the patient's
 * stored radiographs. Radiografia writes the test image and AbrirImagens opens the screen on it.
 * Mostrada, Cinza and Atual read back the displayed bitmap, one pixel's red value and the current
 * radiograph. Because the image has a known gradient and disc, pixel values before and after an
 * edit show what an operation did, within a small tolerance for JPEG loss. The scan test points
 * the scanner at a folder and a temporary settings file and restores both in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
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
    /// Step 2 of an opened patient: editing, importing, exporting and scanning radiographs.
    /// </summary>
    [Collection("Programa")]
    [Trait("Category", "OpenCv")]
    public class ImagensTests
    {
        // A 600x400 gray radiograph at 300 pixels per inch: a gradient with a light disc.
        public static string Radiografia(string pasta, string nome)
        {
            Directory.CreateDirectory(pasta);
            Bitmap b = new Bitmap(600, 400, PixelFormat.Format24bppRgb);
            for (int x = 0; x < 600; x++)
                for (int y = 0; y < 400; y++)
                {
                    // Pixels within 80 of the centre (300,200), since 80 squared is 6400, are 230.
                    // The rest run from 40 at the left to 189 at the right: for example, (10,10)
                    // is 42 and (594,200) is 188.
                    int v = (x - 300) * (x - 300) + (y - 200) * (y - 200) < 6400 ? 230 : 40 + x / 4;
                    b.SetPixel(x, y, Color.FromArgb(v, v, v));
                }
            b.SetResolution(300, 300);
            string caminho = Path.Combine(pasta, nome);
            b.Save(caminho, ImageFormat.Jpeg);
            // The 300 x 300 resolution is also written into the saved file's metadata, which the
            // later size and resolution checks read back.
            OpenCvImage.CvImageMetadata.CvImageMetadata.UpdateMetadada(caminho, new OpenCvImage.CvImageMetadata.Resolution { x = 300, y = 300 });
            return caminho;
        }

        // A new patient with two radiographs, opened at step 2 with the first one shown.
        static ctrlImagens AbrirImagens(frmMainForm form)
        {
            Paciente paciente = Criar(form, NovoCodigo(), "Lucia Prado");
            string pasta = Path.Combine(Path.GetTempPath(), "rx" + NovoCodigo());
            paciente.NovaRadiografiaImportada(new DataManager().LerImagemImportada(Radiografia(pasta, "a.jpg")));
            paciente.NovaRadiografiaImportada(new DataManager().LerImagemImportada(Radiografia(pasta, "b.jpg")));
            // The button on the second bar opens step 2, and Tela returns that screen.
            ClicarNoBotao(Barra(form, 1), "Escanear e editar imagens");
            return Tela<ctrlImagens>(form);
        }

        static Bitmap Mostrada(ctrlImagens tela)
        {
            // The bitmap the screen shows for the current radiograph, on which every edit is
            // checked.
            return (Bitmap)Achar<PictureBox>(tela, "picImagemSelecionada").Image;
        }

        static int Cinza(Image imagem, int x, int y)
        {
            // Only the red channel is read: the image is gray, so R stands for the gray value.
            return ((Bitmap)imagem).GetPixel(x, y).R;
        }

        static void Perto(int esperado, int valor, int tolerancia)
        {
            // Tolerance check for values shifted by JPEG saving or rounding.
            Assert.InRange(valor, esperado - tolerancia, esperado + tolerancia);
        }

        static Radiografia Atual(ctrlImagens tela)
        {
            // Reads the private current radiograph by reflection, the same way Campo does in the
            // film tests.
            return (Radiografia)tela.GetType().GetField("radiografiaAtual", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(tela);
        }

        [Fact]
        public void ListaMiniaturasEMostraAImagemClicadaComDataETamanho()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            Panel miniaturas = Achar<Panel>(tela, "pnlListarImagens");
            Assert.Equal(2, miniaturas.Controls.Count);
            Assert.Equal("Lucia Prado - Escanear e editar imagens", form.Text);

            PictureBoxPlus segunda = (PictureBoxPlus)miniaturas.Controls[1];
            // Calls the thumbnail click handler with the second thumbnail as its sender.
            Chamar(tela, "radiografiaSelecionada", segunda, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.Equal(segunda.imageName, Achar<Label>(tela, "lblNomeDaImagem").Text);
            // 600x400 pixels at 300 per inch: 5,08 x 3,39 cm.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy") + " - 5x3 cm", Achar<Label>(tela, "lblInfoDaImagem").Text);
            Assert.Equal(600, Mostrada(tela).Width);
            form.Close();
        }

        [Fact]
        public void SlidersMudamAImagemEVoltarOSliderDevolveAImagem()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            int original = Cinza(Mostrada(tela), 10, 10);

            // Setting numGamma to 2 moves the gamma trackbar to 200, a hundred times the value,
            // and must lighten the dark corner by more than 20 levels.
            Achar<NumericUpDown>(tela, "numGamma").Value = 2;
            Application.DoEvents();
            Assert.True(Cinza(Mostrada(tela), 10, 10) > original + 20);
            Assert.Equal(200, Achar<TrackBar>(tela, "gammaTrackBar").Value);
            // Back at 1, the pixel returns to its original value within one level, so undoing the
            // slider undoes the edit.
            Achar<NumericUpDown>(tela, "numGamma").Value = 1;
            Application.DoEvents();
            Assert.InRange(Cinza(Mostrada(tela), 10, 10), original - 1, original + 1);

            TrackBar brilho = Achar<TrackBar>(tela, "brightnessTrackBar");
            // One click raises numBrilho by the trackbar's SmallChange and the gray value by about
            // as much. The minus button then brings it back.
            Clicar(tela, "btnMaisBrilho");
            Assert.Equal(brilho.SmallChange, (int)Achar<NumericUpDown>(tela, "numBrilho").Value);
            Perto(original + brilho.SmallChange, Cinza(Mostrada(tela), 10, 10), 1);
            Clicar(tela, "btnMenosBrilho");
            Assert.InRange(Cinza(Mostrada(tela), 10, 10), original - 1, original + 1);

            // Contrast 100 darkens the dark corner by more than 10 levels, and btnMenosContraste
            // then lowers the value by one SmallChange.
            Achar<TrackBar>(tela, "contrastTrackBar").Value = 100;
            Application.DoEvents();
            Assert.True(Cinza(Mostrada(tela), 10, 10) < original - 10);
            Clicar(tela, "btnMenosContraste");
            Assert.Equal(100 - Achar<TrackBar>(tela, "contrastTrackBar").SmallChange, (int)Achar<NumericUpDown>(tela, "numContraste").Value);
            form.Close();
        }

        [Fact]
        public void FiltrosMudamAImagem()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            // A copy of the shown bitmap taken before any filter, used as the reference for every
            // comparison.
            Bitmap antes = new Bitmap(Mostrada(tela));
            foreach (string filtro in new[] { "btnFiltroSuavizar", "btnFiltroNitidez", "btnFiltroInverter", "btnFiltroEqualizacao", "btnFiltroHeatmap" })
            {
                ClicarNoItem(tela, filtro);
                Bitmap depois = Mostrada(tela);
                Assert.Equal(antes.Size, depois.Size);
                // Samples 60 points along a line from (0,200) to (590,259), which crosses the
                // disc, and needs at least one to differ. The filter's name is the failure
                // message.
                Assert.True(Enumerable.Range(0, 60).Any(i => depois.GetPixel(i * 10, 200 + i) != antes.GetPixel(i * 10, 200 + i)), filtro);
                // Each filter must keep the 300 ppi resolution.
                Assert.Equal(300, depois.HorizontalResolution, 1);
            }
            // Inversion is checked directly: a corner of about 42 becomes about 213.
            Perto(255 - antes.GetPixel(10, 10).R, ((Bitmap)new ImageProcessing(antes).Invert(true)).GetPixel(10, 10).R, 1);

            // The unsharp mask is saved at once and the image read again.
            string arquivo = Atual(tela).CaminhoDoArquivo;
            // The unsharp mask must show no message and must copy the file to
            // pastaDeImagensOriginais under the same name.
            Assert.Empty(Responder(() => ClicarNoItem(tela, "btnFiltroUnsharpMask")));
            Assert.True(File.Exists(Config.pastaDeImagensOriginais + Path.GetFileName(arquivo)));
            form.Close();
        }

        [Fact]
        public void GiraNosDoisSentidosEEspelha()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            // The left edge is about 41 and the right edge about 188, which lets the checks track
            // orientation.
            int esquerda = Cinza(Mostrada(tela), 5, 200), direita = Cinza(Mostrada(tela), 594, 200);
            Assert.Empty(Responder(() => ClicarNoItem(tela, "btnRotacionarHorario")));
            // A clockwise turn of a 600x400 image sends pixel (x,y) to (399-y, x), so (5,200)
            // lands at (199,5), checked at (200,5).
            Assert.Equal(new Size(400, 600), Mostrada(tela).Size);
            Perto(esquerda, Cinza(Mostrada(tela), 200, 5), 2);
            ClicarNoItem(tela, "btnRotacionarAntiHorario");
            Assert.Equal(new Size(600, 400), Mostrada(tela).Size);
            ClicarNoItem(tela, "btnEspelhar");
            // Mirroring puts the right edge's value on the left.
            Perto(direita, Cinza(Mostrada(tela), 5, 200), 2);

            // A turn between two moves of one slider stays, and is saved.
            Achar<NumericUpDown>(tela, "numGamma").Value = 2;
            Application.DoEvents();
            ClicarNoItem(tela, "btnRotacionarHorario");
            Achar<NumericUpDown>(tela, "numGamma").Value = 1;
            Application.DoEvents();
            Assert.Equal(new Size(400, 600), Mostrada(tela).Size);
            // After turning back, mirroring and turning again, the former right edge sits at the
            // top.
            Perto(direita, Cinza(Mostrada(tela), 200, 5), 2);
            ClicarNoItem(tela, "btnSalvar");
            using (Image salvo = new DataManager().LerImagem(Atual(tela).CaminhoDoArquivo))
                Assert.Equal(new Size(400, 600), salvo.Size);
            form.Close();
        }

        [Fact]
        public void SalvaGuardaOOriginalERestaura()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            Radiografia radiografia = Atual(tela);
            string arquivo = radiografia.CaminhoDoArquivo;
            // The file's bytes before any save, compared later with the copy kept as original and
            // with the restored file.
            byte[] primeiraVersao = File.ReadAllBytes(arquivo);

            ClicarNoItem(tela, "btnRotacionarHorario");
            ClicarNoItem(tela, "btnSalvar");
            Assert.Equal(primeiraVersao, File.ReadAllBytes(Config.pastaDeImagensOriginais + radiografia.NomeDoArquivo + ".jpg"));
            using (Image salvo = new DataManager().LerImagem(arquivo))
                Assert.Equal(new Size(400, 600), salvo.Size);
            PictureBoxPlus miniatura = Atual(tela).thumbPictureBox;
            // The thumbnail's stored size follows the turn and is taller than wide.
            Assert.True(miniatura.ImgFromFileHeight > miniatura.ImgFromFileWidth);

            // An unsaved edit is saved when another image is picked.
            Achar<NumericUpDown>(tela, "numGamma").Value = 3;
            Application.DoEvents();
            // The file's bytes after the gamma change but before switching images, so a difference
            // afterwards means the switch wrote the file.
            byte[] rodada = File.ReadAllBytes(arquivo);
            PictureBoxPlus outra = Achar<Panel>(tela, "pnlListarImagens").Controls.Cast<PictureBoxPlus>().First(p => p.imageName != radiografia.NomeDoArquivo);
            Chamar(tela, "radiografiaSelecionada", outra, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.NotEqual(rodada, File.ReadAllBytes(arquivo));

            PictureBoxPlus primeira = Achar<Panel>(tela, "pnlListarImagens").Controls.Cast<PictureBoxPlus>().First(p => p.imageName == radiografia.NomeDoArquivo);
            Chamar(tela, "radiografiaSelecionada", primeira, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            ClicarNoItem(tela, "btnRestaurarOriginal");
            // Restoring copies the kept original back byte for byte and shows the 600x400 image
            // again.
            Assert.Equal(primeiraVersao, File.ReadAllBytes(arquivo));
            Assert.Equal(new Size(600, 400), Mostrada(tela).Size);
            form.Close();
        }

        [Fact]
        public void DuplicaEExcluiComConfirmacao()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            Panel miniaturas = Achar<Panel>(tela, "pnlListarImagens");
            // Duplicating adds a thumbnail and a stored radiograph, and the count is read again
            // through a new Paciente.
            ClicarNoItem(tela, "btnDuplicar");
            Assert.Equal(3, miniaturas.Controls.Count);
            Assert.Equal(3, new Paciente(Workflow.PacienteAtual.Id).Radiografias.Count);

            Radiografia excluida = Atual(tela);
            // Deleting asks once. Answered Yes, the file moves to pastaDeImagensExcluidas and
            // leaves its original path.
            List<string> perguntas = Responder(() => ClicarNoItem(tela, "btnExcluir"), DialogResult.Yes);
            Assert.Single(perguntas);
            Assert.Equal(2, miniaturas.Controls.Count);
            Assert.Equal(2, new Paciente(Workflow.PacienteAtual.Id).Radiografias.Count);
            Assert.True(File.Exists(Config.pastaDeImagensExcluidas + excluida.NomeDoArquivo + ".jpg"));
            Assert.False(File.Exists(excluida.CaminhoDoArquivo));
            form.Close();
        }

        [Fact]
        public void ImportaComAResolucaoDeImportacaoEExporta()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            Paciente paciente = Workflow.PacienteAtual;
            string arquivo = Radiografia(Path.Combine(Path.GetTempPath(), "im" + NovoCodigo()), "c.jpg");
            // The true argument makes the import apply resolucaoAoImportar, and index 0 is taken
            // as the newly added radiograph.
            paciente.NovaRadiografiaImportada(new DataManager().LerImagemImportada(arquivo), true);
            using (Image importada = new DataManager().LerImagem(paciente.Radiografias[0].CaminhoDoArquivo))
                Assert.Equal(Config.resolucaoAoImportar, importada.HorizontalResolution, 1);

            List<string> avisos = Responder(() => ClicarNoItem(tela, "btnExportar"));
            // Exports go to a folder named after the code and name, under
            // pastaDeImagensExportadas. Trailing separators of either kind are trimmed before
            // joining with '/'.
            string pasta = Config.pastaDeImagensExportadas.TrimEnd('\\', '/') + "/" + paciente.Codigo + " - " + paciente.Nome;
            Assert.StartsWith("Imagens exportadas para:", avisos.Single());
            string[] exportadas = Directory.GetFiles(pasta);
            // Three files are expected: the two from AbrirImagens and the imported one, each at
            // resolucaoAoExportar.
            Assert.Equal(3, exportadas.Length);
            using (Image exportada = new DataManager().LerImagem(exportadas[0]))
                Assert.Equal(Config.resolucaoAoExportar, exportada.HorizontalResolution, 1);
            form.Close();
        }

        [Fact]
        public void ZoomMostraOTamanhoNativoComRolagemEVolta()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            PictureBox imagem = Achar<PictureBox>(tela, "picImagemSelecionada");
            ClicarNoItem(tela, "btnZoom");
            // Zoom shows the native 600x400 image in a scrolling panel. A second click returns to
            // fitted zoom that fills the area.
            Assert.Equal(PictureBoxSizeMode.AutoSize, imagem.SizeMode);
            Assert.Equal(new Size(600, 400), imagem.Size);
            Assert.True(Achar<Panel>(tela, "pnlImageArea").AutoScroll);
            ClicarNoItem(tela, "btnZoom");
            Assert.Equal(PictureBoxSizeMode.Zoom, imagem.SizeMode);
            Assert.Equal(DockStyle.Fill, imagem.Dock);
            form.Close();
        }

        [Fact]
        public void EscaneiaAsImagensDoScannerComANavegacaoTravada()
        {
            frmMainForm form = Abrir();
            ctrlImagens tela = AbrirImagens(form);
            string pasta = Path.Combine(Path.GetTempPath(), "scan" + NovoCodigo());
            Radiografia(pasta, "1.jpg");
            Radiografia(pasta, "2.jpg");
            // The scanner is pointed at this folder through an environment variable, which is
            // unset again in the finally block.
            Environment.SetEnvironmentVariable("TWAIN_SCANNER_FOLDER", pasta);
            // The scan's resolution, horizontal 200 and vertical 250, from the settings file.
            string configuracao = Config.caminhoDoConfig;
            Config.caminhoDoConfig = Path.Combine(Path.GetTempPath(), "config" + NovoCodigo() + ".xml");
            // A copy of the settings file is edited by text replacement to turn the scan
            // resolution on with 200 and 250, and LoadXMLConfigs must accept it.
            File.WriteAllText(Config.caminhoDoConfig, File.ReadAllText(configuracao)
                .Replace("<adjustScanResolution>false<", "<adjustScanResolution>true<")
                .Replace("<scanHorResolutionValue></", "<scanHorResolutionValue>200</")
                .Replace("<scanVertResolutionValue></", "<scanVertResolutionValue>250</"));
            Assert.True(Config.LoadXMLConfigs());
            Config.scannerImageDir = pasta;
            // With clearScan on, the scanner folder must be empty at the end of the test.
            Config.clearScan = true;
            bool travada = false;
            // At scan start both bars must be disabled, which locks navigation, and the flag
            // records it.
            tela.evtScanStart += (s, e) => travada = !Barra(form, 0).Enabled && !Barra(form, 1).Enabled;
            // The scanner's error window watcher never ends: a second scan keeps the first one.
            FieldInfo vigia = typeof(frmMainForm).Assembly.GetType("DICOMPrintStudio.Scanner").GetField("TaskClosePopup", BindingFlags.NonPublic | BindingFlags.Static);
            object primeiro = null;
            try
            {
                ClicarNoItem(tela, "btnEscanear");
                // The static watcher after the first scan, compared after the second scan to check
                // that it was not replaced.
                primeiro = vigia.GetValue(null);
                // A third file is added so the second scan brings in a new image.
                Radiografia(pasta, "3.jpg");
                ClicarNoItem(tela, "btnEscanear");
            }
            finally
            {
                Environment.SetEnvironmentVariable("TWAIN_SCANNER_FOLDER", null);
                Config.caminhoDoConfig = configuracao;
                Config.LoadXMLConfigs();
            }
            Assert.True(travada);
            Assert.Same(primeiro, vigia.GetValue(null));
            Assert.True(Barra(form, 0).Enabled);
            // The two imported images plus 1.jpg and 2.jpg from the first scan and 3.jpg from the
            // second make 5.
            Assert.Equal(5, Achar<Panel>(tela, "pnlListarImagens").Controls.Count);
            Assert.Equal(5, new Paciente(Workflow.PacienteAtual.Id).Radiografias.Count);
            // Index 0 is expected to be a scanned radiograph carrying the 200 x 250 resolution
            // from the edited settings.
            using (Image escaneada = new DataManager().LerImagem(Workflow.PacienteAtual.Radiografias[0].CaminhoDoArquivo))
            {
                Assert.Equal(200, escaneada.HorizontalResolution, 1);
                Assert.Equal(250, escaneada.VerticalResolution, 1);
            }
            Assert.Empty(Directory.GetFiles(pasta));
            form.Close();
        }
    }
}
