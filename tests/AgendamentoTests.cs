/*
 * Drives the backup schedule window and the DICOM gamma calibration window through the main
 * window, then checks what each one left outside the user interface. The schedule tests read the
 * registered task back through TaskService by its fixed name. The first test also runs the task's
 * registered command line under mono, to show that the backup it describes works. The calibration
 * test edits the DICOM configuration file through the window and writes the file's text back in a
 * finally block. Each test opens its own main window and closes every open form at its end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DICOMPrintStudio;
using DICOMPrintStudio.Controls;
using Microsoft.Win32.TaskScheduler;
using Xunit;
using static Tests.Programa;

namespace Tests
{
    /// <summary>
    /// The backup schedule and the DICOM print calibration, opened from the main window.
    /// </summary>
    [Collection("Programa")]
    public class AgendamentoTests
    {
        const string Tarefa = "DICOM Print Studio Backup";

        /// <summary>
        /// Sets TASKSCHEDULER_FOLDER once, before any test of the class runs, to a temporary folder
        /// whose name is new on each run; the TaskService objects created here and by the program
        /// share this process's environment.
        /// </summary>
        static AgendamentoTests()
        {
            Environment.SetEnvironmentVariable("TASKSCHEDULER_FOLDER", Path.Combine(Path.GetTempPath(), "tarefas" + NovoCodigo()));
        }

        // The schedule window, opened by its button on the main window.
        static ctrlTaskSched AbrirAgendamento(frmMainForm form)
        {
            ClicarNoBotao(Barra(form, 2), "Programar agendamento");
            // Tela returns null for forms without a ctrlTaskSched, so Last picks the schedule
            // control of the most recently opened form that holds one; if none is open, Last
            // throws InvalidOperationException.
            return Application.OpenForms.Cast<Form>().Select(f => Tela<ctrlTaskSched>(f)).Last(t => t != null);
        }

        /// <summary>
        /// Clicks btnScheduleBackups, ticks the given day boxes and both backup kinds, then saves.
        /// Called with no days, it saves a week with no day checked, which the second test shows
        /// registers no task.
        /// </summary>
        static void Agendar(ctrlTaskSched tela, params string[] dias)
        {
            Clicar(tela, "btnScheduleBackups");
            foreach (string dia in dias)
                Achar<CheckBox>(tela, dia).Checked = true;
            Achar<CheckBox>(tela, "chkZipBackup").Checked = true;
            Achar<CheckBox>(tela, "chkDirBackup").Checked = true;
            Clicar(tela, "btnSalvarEvento");
        }

        [Fact]
        public void AgendaOBackupEALinhaRegistradaFazOBackup()
        {
            frmMainForm form = Abrir();
            // Folders with spaces, as under the program files folder.
            string origem = Path.Combine(Path.GetTempPath(), "dados " + NovoCodigo());
            string destino = Path.Combine(Path.GetTempPath(), "copia " + NovoCodigo());
            Directory.CreateDirectory(origem);
            File.WriteAllText(Path.Combine(origem, "a.txt"), "a");
            // The saved command is built from these two Config values, so they are set before
            // saving; the finally block clears them even when saving fails, so later tests start
            // with empty paths.
            Config.temp_DICOMPSDataDir = origem;
            Config.temp_ZipBackupDir = destino;
            try
            {
                // chkSegunda and chkSexta come back below as Monday and Friday, combined into one
                // DaysOfTheWeek flag value.
                Agendar(AbrirAgendamento(form), "chkSegunda", "chkSexta");
            }
            finally
            {
                Config.temp_DICOMPSDataDir = "";
                Config.temp_ZipBackupDir = "";
            }

            Task tarefa = new TaskService().GetTask(Tarefa);
            // The cast expects the first trigger to be weekly; any other trigger type fails the
            // test with InvalidCastException.
            WeeklyTrigger semanal = (WeeklyTrigger)tarefa.Definition.Triggers[0];
            Assert.Equal(DaysOfTheWeek.Monday | DaysOfTheWeek.Friday, semanal.DaysOfWeek);
            ExecAction acao = tarefa.Definition.Actions[0];
            Assert.EndsWith("DICOMPSBackupCli.exe", acao.Path);
            // For example, with destino "/tmp/copia X", ddst becomes "/tmp/copia X\DICOMPS\\"
            // inside quotes. The trailing backslash is doubled because, under the usual Windows
            // argument rules, a single backslash before the closing quote would escape it; parsed,
            // the value ends in one backslash.
            Assert.Equal("-zip -dir \"src=" + origem + "\" \"ddst=" + destino + "\\DICOMPS\\\\\" \"zdst=" + destino + "\\ZIP\\\\\" maxzip=5", acao.Arguments);

            // The registered line as it is run. The test host's base folder lacks the program's
            // trailing separator, so the command is taken from the program's folder.
            string programa = Path.Combine(Path.GetDirectoryName(typeof(frmMainForm).Assembly.Location), "DICOMPSBackupCli.exe");
            string linha = "\"" + programa + "\" " + acao.Arguments;
            // Both output streams are redirected so that they can be attached to the assertion
            // message when the copy is missing.
            ProcessStartInfo comando = new ProcessStartInfo("mono", linha) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // MONO_IOMAP=all makes Mono treat the backslashes in the registered arguments as path
            // separators.
            comando.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process backup = Process.Start(comando);
            string saida = backup.StandardOutput.ReadToEnd() + backup.StandardError.ReadToEnd();
            // The test fails if the backup takes longer than 60 seconds.
            Assert.True(backup.WaitForExit(60000));
            Assert.True(File.Exists(Path.Combine(destino, "DICOMPS", "a.txt")), linha + "\n" + saida);
            Assert.Equal("a", File.ReadAllText(Path.Combine(destino, "DICOMPS", "a.txt")));
            // The zip half of the line leaves exactly one archive named backup_*.zip in the ZIP
            // folder.
            Assert.Single(Directory.GetFiles(Path.Combine(destino, "ZIP"), "backup_*.zip"));
            CloseAll(form);
        }

        [Fact]
        public void ReabreMostrandoOAgendamentoECancelaOAgendamento()
        {
            frmMainForm form = Abrir();
            // Under a culture of 12-hour times, too.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // Only the save runs under en-US; the reopening and its checks below run under the
            // original culture, which the finally block restores.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Agendar(AbrirAgendamento(form), "chkTerca");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }

            // The reopened window has to show the registered task: the ticked day, and the start
            // boundary in the date picker and in the description.
            ctrlTaskSched tela = AbrirAgendamento(form);
            Assert.True(Achar<CheckBox>(tela, "chkTerca").Checked);
            Assert.False(Achar<CheckBox>(tela, "chkSegunda").Checked);
            WeeklyTrigger semanal = (WeeklyTrigger)new TaskService().GetTask(Tarefa).Definition.Triggers[0];
            Assert.Equal(semanal.StartBoundary.ToString("dd/MM/yyyy"), Achar<DateTimePicker>(tela, "dtpicDia").Text);
            // Replace turns each pair of spaces into one in a single pass, so a double space in
            // the label still compares equal, while three spaces would leave two.
            Assert.Equal("As " + semanal.StartBoundary.ToString("HH:mm") + " Tuesday, em todas as semanas, a partir de " + semanal.StartBoundary.ToString("dd/MM/yyyy"),
                Achar<Label>(tela, "lblScheduleDescription").Text.Replace("  ", " "));

            // Cancelling is done from the opened schedule.
            Clicar(tela, "btnScheduleBackups");
            // Cancelling removes the registered task, so GetTask returns null, and it leaves
            // pnlScheduler disabled.
            Clicar(tela, "btnCancelarAgendamento");
            Assert.Null(new TaskService().GetTask(Tarefa));
            Assert.False(Achar<Panel>(tela, "pnlScheduler").Enabled);

            // With no day checked nothing is registered.
            Agendar(tela);
            // Agendar clicks btnScheduleBackups again and saves with no day checked.
            Assert.Null(new TaskService().GetTask(Tarefa));
            CloseAll(form);
        }

        [Fact]
        public void CalibraOGammaDaImpressaoDicom()
        {
            frmMainForm form = Abrir();
            string arquivo = "/usr/share/Dorneza Software/DicomStudio/Dcmprint/configs/DicomConfig.xml";
            // The file is read before any change so that the finally block can write it back and
            // reload DicomConfig, which keeps the applied gamma out of later tests that use the
            // same file.
            string original = File.ReadAllText(arquivo);
            try
            {
                ClicarNoBotao(Barra(form, 2), "DICOM Gamma");
                FormDicomPrintCalibration calibracao = Application.OpenForms.OfType<FormDicomPrintCalibration>().Single();
                NumericUpDown numero = Achar<NumericUpDown>(calibracao, "numGamma");
                TrackBar barra = Achar<TrackBar>(calibracao, "gammaTrackBar");
                // The track bar holds the gamma times 100: a gamma of 2.5 moves the bar to 250,
                // and a bar value of 300 shows 3 in the box.
                numero.Value = 2.5M;
                Assert.Equal(250, barra.Value);
                barra.Value = 300;
                Assert.Equal(3M, numero.Value);
                Clicar(calibracao, "btnMenosGamma");
                // btnMenosGamma lowers the gamma by one SmallChange step of the bar; with a
                // SmallChange of 1, the box goes from 3 to 2.99.
                Assert.Equal(3M - barra.SmallChange / 100M, numero.Value);
                barra.Value = barra.Maximum;
                // At the bar's Maximum, btnMaisGamma leaves the value there and does not push it
                // past the limit.
                Clicar(calibracao, "btnMaisGamma");
                Assert.Equal(barra.Maximum, barra.Value);

                // Leaving without applying asks first; No keeps the window.
                Assert.Single(Responder(() => Clicar(calibracao, "btnFechar"), DialogResult.No));
                Assert.False(calibracao.IsDisposed);

                numero.Value = 2.5M;
                Clicar(calibracao, "btnAplicar");
                // Apply writes the gamma with two decimals and a comma separator, and it sets
                // DicomConfig.gammaValue to the same text without a reload.
                Assert.Contains("<gammaValue>2,50</gammaValue>", File.ReadAllText(arquivo));
                Assert.Equal("2,50", DicomConfig.gammaValue);

                // Default values put the gamma back to 2; closing after that shows no message box
                // and disposes the window.
                Clicar(calibracao, "btnValoresPadrao");
                Assert.Equal(2M, numero.Value);
                Assert.Empty(Responder(() => Clicar(calibracao, "btnFechar")));
                Assert.True(calibracao.IsDisposed);
            }
            finally
            {
                File.WriteAllText(arquivo, original);
                DicomConfig.LoadXMLConfigs();
            }
            CloseAll(form);
        }

        static void CloseAll(frmMainForm form)
        {
            // OpenForms is copied with ToList first because closing a form removes it from the
            // collection being enumerated; the main window is closed last, after every other form.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f != form) f.Close();
            form.Close();
        }
    }
}
