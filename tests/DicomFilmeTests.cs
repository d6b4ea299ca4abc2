/*
 * Prints films to a DICOM print server running as dcmprscp and inspects what the server stores.
 * New films are found by comparing the server folder's HG_*.dcm files before and after a print;
 * each one is converted to PNG with dcm2pnm and sampled pixel by pixel. Every print goes through
 * Imprimir, which drives the status window to its end and collects the message boxes shown. Tests
 * that edit DicomConfig.xml keep its original text and write it back in finally. They then reload
 * DicomConfig and Config, which also undoes the DICOM printerType. The stopped-printer test kills
 * the server and starts it again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DICOMPrintStudio;
using DICOMPrintStudio.Controls;
using DICOMPrintStudio.Forms;
using Xunit;
using static Tests.Programa;
using static Tests.FilmeTests;

namespace Tests
{
    /// <summary>
    /// Step 3 with a DICOM printer: the film printed on Debian's dcmprscp, started by .ci/run,
    /// which stores each film it receives in /var/lib/dcmprscp.
    /// </summary>
    [Collection("Programa")]
    [Trait("Category", "OpenCv")]
    public class DicomFilmeTests
    {
        const string pastaDoServidor = "/var/lib/dcmprscp";

        static string[] Filmes()
        {
            return Directory.GetFiles(pastaDoServidor, "HG_*.dcm");
        }

        // A patient's film laid out on the DICOM film, with a radiograph in the middle.
        static ctrlImprimir FilmeDicom(frmMainForm form)
        {
            // printerType is set before AbrirFilme opens the film view; each test's finally block
            // reloads Config to undo it.
            Config.printerType = "DICOM";
            ctrlImprimir imp = AbrirFilme(form);
            Escolher(imp, 1);
            Soltar(imp, 0, 0.5f, 0.5f);
            return imp;
        }

        // Starts the print, clicking acao on the status window as soon as it shows, and waits
        // for the print to end; the message boxes on the way are answered and returned.
        static FormPrintStatus Imprimir(Action imprimir, List<string> mensagens, Action<FormPrintStatus> acao = null)
        {
            FormPrintStatus status = null;
            // Responder answers every message box shown while the action runs. Their texts are
            // appended to mensagens, which the caller may reuse across prints.
            mensagens.AddRange(Responder(() =>
            {
                imprimir();
                // The status window is taken as the last one open, which is the one this print has
                // just shown.
                status = Application.OpenForms.OfType<FormPrintStatus>().Last();
                if (acao != null)
                    acao(status);
                Label estado = Campo<Label>(status, "lblEstado");
                // Polls for up to 1200 × 100 ms, two minutes, until the status reads either the
                // completed message or the failure text; DoEvents keeps the window's events
                // running on this thread in the meantime.
                for (int i = 0; i < 1200 && estado.Text != FilmeTests.Mensagem("ImpressaoConcluida") && estado.Text != "Falha de impressão"; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // Two more seconds of events after the end, so message boxes raised as the print
                // finishes are still answered and collected.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }));
            return status;
        }

        // Closes the program with the print windows, which only hide when closed.
        static void Fechar(frmMainForm form)
        {
            // The windows are copied with ToList before disposal, because disposing removes them
            // from OpenForms.
            foreach (Form janela in Application.OpenForms.Cast<Form>().Where(f => f is FormPrintStatus || f is FormDCMLog).ToList())
                janela.Dispose();
            form.Close();
        }

        // The stored film as an image.
        static Bitmap Filme(string hg)
        {
            string png = Path.Combine(Path.GetTempPath(), "filme" + NovoCodigo() + ".png");
            // dcm2pnm converts the stored DICOM file into a PNG in the temp folder; the caller
            // disposes the returned Bitmap.
            Process.Start("dcm2pnm", "--write-png \"" + hg + "\" " + png).WaitForExit();
            return new Bitmap(png);
        }

        // Sets the gamma on the DICOM calibration screen and applies it.
        static void Calibrar(frmMainForm form, decimal gamma)
        {
            ClicarNoBotao(Barra(form, 2), "DICOM Gamma");
            FormDicomPrintCalibration calibracao = Application.OpenForms.OfType<FormDicomPrintCalibration>().Single();
            Achar<NumericUpDown>(calibracao, "numGamma").Value = gamma;
            Clicar(calibracao, "btnAplicar");
            Clicar(calibracao, "btnFechar");
        }

        [Fact]
        public void ImprimeOFilmeNaImpressoraDicom()
        {
            frmMainForm form = Abrir();
            string configuracao = "/usr/share/Dorneza Software/DicomStudio/Dcmprint/configs/DicomConfig.xml";
            string original = File.ReadAllText(configuracao);
            try
            {
                ctrlImprimir imp = FilmeDicom(form);
                Panel canvas = Campo<Panel>(imp, "ptCanvas");
                // 8 x 10 in.
                Assert.Equal(8f / 10, (float)canvas.Width / canvas.Height, 2);
                ((ToolStripTextBox)Item(imp, "txtNota")).Text = "Controle em 30 dias";
                ClicarNoItem(imp, "btnAnotar");
                // Chamar calls the canvas' MouseDown handler with a left click at a quarter of its
                // width and three quarters of its height, which places the note there as an
                // EditableLabel.
                Chamar(imp, "ptCanvas_MouseDown", canvas, new MouseEventArgs(MouseButtons.Left, 1, canvas.Width / 4, canvas.Height * 3 / 4, 0));
                EditableLabel nota = canvas.Controls.OfType<EditableLabel>().Single();

                // Gamma 1 as Apply leaves it ("1,00"), then 2.5 as a load leaves it ("2.50").
                Calibrar(form, 1);
                // The film list taken before the print lets Except leave only the film this print
                // stored.
                string[] antes = Filmes();
                List<string> mensagens = new List<string>();
                FormPrintStatus status = Imprimir(() => ClicarNoItem(imp, "btnImprimir"), mensagens);
                Assert.Empty(mensagens);
                Assert.Equal(FilmeTests.Mensagem("ImpressaoConcluida"), Campo<Label>(status, "lblEstado").Text);
                Assert.Equal(100, Campo<ProgressBar>(status, "pbProgresso").Value);
                string[] novos = Filmes().Except(antes).ToArray();
                Assert.Single(novos);
                int escuroComGamma1;
                // 8 x 10 in at 320 pixels per inch: black film, the radiograph in the middle.
                using (Bitmap filme = Filme(novos[0]))
                {
                    Assert.Equal(2560, filme.Width);
                    Assert.Equal(3200, filme.Height);
                    Assert.True(filme.GetPixel(100, 3000).R < 30);
                    Assert.True(filme.GetPixel(1280, 1600).R > 150);
                    // The brightness at (1030, 1600) under gamma 1 is kept for comparison with the
                    // print at 2.5.
                    escuroComGamma1 = filme.GetPixel(1030, 1600).R;
                    // The note keeps its share of the film's width, as on the screen.
                    int direita = 0;
                    // Scans the rows from 2400, which is three quarters of 3200 and the height
                    // where the note was clicked, down through the note's height scaled to the
                    // film, every second row. direita ends as the rightmost column brighter than
                    // 128.
                    for (int x = 0; x < filme.Width; x++)
                        for (int y = 2400; y < 2400 + 3200 * nota.Height / canvas.Height; y += 2)
                            if (filme.GetPixel(x, y).R > 128) direita = x;
                    // Subtracting the note's left edge, a quarter of the width, leaves its share
                    // of the width. For example, a note a fifth of the canvas wide puts direita
                    // near 0.45 × 2560 = 1152, and the check holds to one decimal.
                    Assert.Equal((float)nota.Width / canvas.Width, direita / 2560f - 0.25f, 1);
                }

                Calibrar(form, 2.5M);
                // The reload runs between Apply and the print, so this film uses the gamma as read
                // back from the file.
                DicomConfig.LoadXMLConfigs();
                antes = Filmes();
                Imprimir(() => ClicarNoItem(imp, "btnImprimir"), mensagens);
                novos = Filmes().Except(antes).ToArray();
                Assert.Single(novos);
                using (Bitmap filme = Filme(novos[0]))
                {
                    Assert.True(filme.GetPixel(100, 3000).R < 30);
                    // The higher gamma must lighten the same point by more than 40 levels, while
                    // the background stays dark.
                    Assert.True(filme.GetPixel(1030, 1600).R > escuroComGamma1 + 40);
                }
            }
            finally
            {
                File.WriteAllText(configuracao, original);
                DicomConfig.LoadXMLConfigs();
                Config.LoadXMLConfigs();
                Fechar(form);
            }
        }

        [Fact]
        public void ImprimeOFilmePeriapicalNaImpressoraDicom()
        {
            frmMainForm form = Abrir();
            string configuracao = "/usr/share/Dorneza Software/DicomStudio/Dcmprint/configs/DicomConfig.xml";
            string original = File.ReadAllText(configuracao);
            try
            {
                // An A size is read in its millimetres, and an empty orientation stays out of the
                // print job's line.
                File.WriteAllText(configuracao, original.Replace("<filmSize>8INX10IN<", "<filmSize>A4<").Replace("<orientation>--portrait<", "<orientation><"));
                // LoadXMLConfigs returns true for the edited file, and A4 gives 210 × 297 mm.
                Assert.True(DicomConfig.LoadXMLConfigs());
                Assert.Equal(new SizeF(210, 297), new SizeF(DicomConfig.filmWidthmm, DicomConfig.filmHeightmm));
                Assert.DoesNotContain("orientation", DicomConfig.comandLinePrintJob);
                // Printed with the image's own header (useHG 1).
                File.WriteAllText(configuracao, original.Replace("<useHG>0<", "<useHG>1<"));
                // This rewrite starts again from the original text, so the film size and
                // orientation go back to their original values and only useHG changes.
                Assert.True(DicomConfig.LoadXMLConfigs());
                Config.printerType = "DICOM";
                ctrlImprimir imp = AbrirFilme(form);
                Escolher(imp, 3);
                Preencher(imp.ctrlCustomTemplate1, 0, 0);
                string[] antes = Filmes();
                List<string> mensagens = new List<string>();
                // This print is started by calling the template's imprimir method directly with
                // false, not through the toolbar button.
                FormPrintStatus status = Imprimir(() => Chamar(imp.ctrlCustomTemplate1, "imprimir", false), mensagens);
                Assert.Empty(mensagens);
                string[] novos = Filmes().Except(antes).ToArray();
                Assert.Single(novos);
                // The first slot, 31 x 41 mm at (12, 25) mm: the radiograph across its middle.
                using (Bitmap filme = Filme(novos[0]))
                {
                    // Worked: the slot's center lies at 12 + 31/2 = 27.5 mm across and 25 + 41/2 =
                    // 45.5 mm down, which at 320 pixels per inch is pixel (346, 573). The point at
                    // 64.5 mm across, pixel 812, must be dark.
                    Assert.True(filme.GetPixel((int)(27.5f / 25.4f * 320), (int)(45.5f / 25.4f * 320)).R > 150);
                    Assert.True(filme.GetPixel((int)(64.5f / 25.4f * 320), (int)(45.5f / 25.4f * 320)).R < 30);
                }
            }
            finally
            {
                File.WriteAllText(configuracao, original);
                DicomConfig.LoadXMLConfigs();
                Config.LoadXMLConfigs();
                Fechar(form);
            }
        }

        [Fact]
        public void ComAImpressoraParadaMostraAFalhaECancelarParaAImpressao()
        {
            frmMainForm form = Abrir();
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the base folder until it finds a folder that holds stubs. Trimming the
            // trailing slash makes GetDirectoryName drop a whole level each time. The restart
            // below runs there, so its relative configuration path resolves.
            while (!Directory.Exists(Path.Combine(raiz, "stubs")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd('/'));
            try
            {
                ctrlImprimir imp = FilmeDicom(form);
                // Every file in the server folder is compared, not only films, so any file stored
                // by the server fails the checks.
                string[] antes = Directory.GetFiles(pastaDoServidor);

                // Cancelled as soon as it starts: the running tool is stopped, nothing is stored.
                List<string> mensagens = new List<string>();
                // The cancel click runs as soon as the status window is found, before the wait
                // loop starts.
                FormPrintStatus status = Imprimir(() => ClicarNoItem(imp, "btnImprimir"), mensagens, s => Chamar(Campo<Button>(s, "btnCancelar"), "OnClick", EventArgs.Empty));
                // Cancelling shows "Timeout no comando echo!" among the answered boxes, and the
                // print ends in the failure state.
                Assert.Contains("Timeout no comando echo!", mensagens);
                Assert.Equal("Falha de impressão", Campo<Label>(status, "lblEstado").Text);
                Assert.Equal(antes, Directory.GetFiles(pastaDoServidor));

                // pkill -x matches the process name exactly and stops the server; the next print
                // must report the printer as not found.
                Process.Start("pkill", "-x dcmprscp").WaitForExit();
                mensagens.Clear();
                status = Imprimir(() => ClicarNoItem(imp, "btnImprimir"), mensagens);
                Assert.Contains(FilmeTests.Mensagem("ImpressoraNaoEncontrada"), mensagens);
                Assert.Equal("Falha de impressão", Campo<Label>(status, "lblEstado").Text);
                Assert.Equal(antes, Directory.GetFiles(pastaDoServidor));
            }
            finally
            {
                // Restarts the server only when none is running, as after the pkill above; the
                // one-second sleep gives it time to start.
                if (Process.GetProcessesByName("dcmprscp").Length == 0)
                    Process.Start(new ProcessStartInfo("dcmprscp", "-c stubs/dcmtk/dcmprscp.cfg -p IHERESTRICTED") { WorkingDirectory = raiz, UseShellExecute = false });
                System.Threading.Thread.Sleep(1000);
                Config.LoadXMLConfigs();
                Fechar(form);
            }
        }

        [Fact]
        public void OLogMostraASaidaDasFerramentasComoOArquivo()
        {
            frmMainForm form = Abrir();
            try
            {
                ctrlImprimir imp = FilmeDicom(form);
                List<string> mensagens = new List<string>();
                FormPrintStatus status = Imprimir(() => ClicarNoItem(imp, "btnImprimir"), mensagens);
                // The button's handler is called through Chamar rather than a real click; DoEvents
                // then lets the log window show.
                Chamar(Campo<Button>(status, "btnLog"), "OnClick", EventArgs.Empty);
                Application.DoEvents();
                FormDCMLog log = Application.OpenForms.OfType<FormDCMLog>().Last();
                Assert.True(log.Visible);
                string[] linhas = Campo<ListBox>(log, "lstLog").Items.Cast<string>().ToArray();
                // The log must hold a line from the association with the server, and every line it
                // shows must also appear in dcmPrintLog.txt.
                Assert.Contains(linhas, l => l.Contains("Association Accepted"));
                string arquivo = File.ReadAllText("/usr/share/Dorneza Software/DicomStudio/Dcmprint/configs/dcmPrintLog.txt");
                Assert.All(linhas, l => Assert.Contains(l, arquivo));
            }
            finally
            {
                Config.LoadXMLConfigs();
                Fechar(form);
            }
        }
    }
}
