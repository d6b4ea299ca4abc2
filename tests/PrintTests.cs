using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The console DICOM print, run as its users run it, against the printer dcmprscp that stores
    /// each film it receives in /var/lib/dcmprscp.
    /// </summary>
    [Collection("Programa")]
    public class PrintTests
    {
        const string Dcmprint = "/usr/share/Dorneza Software/Dorneza Studio/Dcmprint";
        const string Impressora = "/var/lib/dcmprscp";

        // Leaves outputImage.jpg as another program would (or none), runs print.exe, and returns
        // the films the printer stored and the log.
        static Tuple<string[], string> Imprimir(int largura, int altura)
        {
            string imagem = Path.Combine(Dcmprint, "outputImage.jpg");
            File.Delete(imagem);
            if (largura > 0)
            {
                string origem = ImagensTests.Radiografia(Path.Combine(Path.GetTempPath(), "pr" + Programa.NovoCodigo()), "saida.jpg");
                Process converte = Process.Start("convert", "\"" + origem + "\" -resize " + largura + "x" + altura + "! \"" + imagem + "\"");
                converte.WaitForExit();
            }
            // The printer stores a film after the print command ends: an earlier film is given
            // time to land before the count.
            System.Threading.Thread.Sleep(2000);
            string[] antes = Directory.GetFiles(Impressora, "SP_*.dcm");
            ProcessStartInfo print = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(PrintTests).Assembly.Location), "print.exe") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true };
            print.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process processo = Process.Start(print);
            processo.BeginOutputReadLine();
            // A failure is shown in a message box, answered here as the user would.
            for (int i = 0; i < 240 && !processo.WaitForExit(500); i++)
                Process.Start("xdotool", "search --onlyvisible --class \"\" windowfocus --sync key Return").WaitForExit(5000);
            Assert.True(processo.HasExited);
            System.Threading.Thread.Sleep(2000);
            string[] novos = Directory.GetFiles(Impressora, "SP_*.dcm").Except(antes).ToArray();
            return Tuple.Create(novos, File.ReadAllText(Path.Combine(Dcmprint, "configs", "dcmPrintLog.txt")));
        }

        static string Dump(string arquivo)
        {
            Process dump = Process.Start(new ProcessStartInfo("dcmdump", "\"" + arquivo + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string texto = dump.StandardOutput.ReadToEnd();
            dump.WaitForExit();
            return texto;
        }

        [Fact]
        public void ImprimeAImagemDeixadaNaPastaEAImpressoraGuardaOFilme()
        {
            Tuple<string[], string> resultado = Imprimir(900, 600);
            Assert.Single(resultado.Item1);
            foreach (string passo in new[] { "CONVERT TO GRAYSCALE", "DICOMIZE", "CONVERT TO RAW", "PRINT JOB", "DICOM PRINT" })
                Assert.Contains("**** " + passo + " ****", resultado.Item2);
            // 900x600 pixels at 300 per inch are 3x2 inches, printed at 320 per inch. The image
            // stored with the film is the newest, its name need not share the film's number.
            string imagem = Directory.GetFiles(Impressora, "HG_*.dcm").OrderBy(File.GetLastWriteTimeUtc).Last();
            string dump = Dump(imagem);
            Assert.Contains("US 960 ", dump);
            Assert.Contains("US 640 ", dump);
            Assert.Contains("MONOCHROME1", dump);
        }

        [Fact]
        public void ImprimeRetratoEPaisagemNaSuaOrientacao()
        {
            Assert.Contains("[PORTRAIT]", Dump(Assert.Single(Imprimir(600, 900).Item1)));
            Assert.Contains("[LANDSCAPE]", Dump(Assert.Single(Imprimir(900, 600).Item1)));

            // Also with the option useHG off.
            string config = Path.Combine(Dcmprint, "configs", "dcmPrint.config");
            string original = File.ReadAllText(config);
            try
            {
                File.WriteAllText(config, original.Replace("key=\"_useHG\" value=\"1\"", "key=\"_useHG\" value=\"0\""));
                Assert.Single(Imprimir(900, 600).Item1);
            }
            finally
            {
                File.WriteAllText(config, original);
            }
        }

        [Fact]
        public void SemImagemOuSemImpressoraNadaEImpressoEOLogDizPorque()
        {
            Tuple<string[], string> semImagem = Imprimir(0, 0);
            Assert.Empty(semImagem.Item1);
            Assert.Contains("outputImage.jpg not found", semImagem.Item2);

            string config = Path.Combine(Dcmprint, "configs", "dcmPrint.config");
            string original = File.ReadAllText(config);
            try
            {
                // The printer is looked for where nothing listens.
                File.WriteAllText(config, original.Replace("value=\"10006\"", "value=\"10099\""));
                Tuple<string[], string> semImpressora = Imprimir(900, 600);
                Assert.Empty(semImpressora.Item1);
                Assert.Contains("Association Request Failed", semImpressora.Item2);
                Assert.DoesNotContain("CONVERT TO GRAYSCALE", semImpressora.Item2);
            }
            finally
            {
                File.WriteAllText(config, original);
            }
        }
    }
}
