/*
 * Lets the user view, create and remove one weekly Windows Task Scheduler task, named by taskName,
 * that runs the backup command-line tool. On load, getTask reads any existing task into the
 * pickers, the day boxes and the description label. The schedule button deletes that task and
 * opens the panel with fresh values. Agendar builds a weekly trigger from the checked days and the
 * pickers, composes the tool's arguments from the Config folders, registers the task and reads it
 * back. Cancelar deletes the task, which needs a process running as administrator. Each operation
 * opens and disposes its own TaskService.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Principal;
using Microsoft.Win32.TaskScheduler;

namespace DICOMPrintStudio.Controls
{
    public partial class ctrlTaskSched : UserControl
    {
        /// <summary>
        /// The constructor calls this right after InitializeComponent, so these resource strings
        /// replace the designer texts. The description label is cleared here and is filled only
        /// when getTask finds a task.
        /// </summary>
        public void TraduzirForm()
        {
            lblScheduleDescription.Text = "";
            btnScheduleBackups.Text = Resources.Rotulos.ProgramarAgendamento;
            grpDiasDaSemana.Text = Resources.Rotulos.DiasDaSemana;
            chkDomingo.Text = Resources.Rotulos.Dom;
            chkSegunda.Text = Resources.Rotulos.Seg;
            chkTerca.Text = Resources.Rotulos.Ter;
            chkQuarta.Text = Resources.Rotulos.Qua;
            chkQuinta.Text = Resources.Rotulos.Qui;
            chkSexta.Text = Resources.Rotulos.Sex;
            chkSabado.Text = Resources.Rotulos.Sab;
            lblDiaInicial.Text = Resources.Rotulos.ComecarNoDia;
            lblHoraInicial.Text = Resources.Rotulos.HoraDoBackup;
            chkZipBackup.Text = Resources.Rotulos.BackupEmZip;
            chkDirBackup.Text = Resources.Rotulos.BackupIncremental;
            btnSalvarEvento.Text = Resources.Rotulos.Agendar;
            btnCancelarAgendamento.Text = Resources.Rotulos.CancelarAgendamento;
        }
        /// <summary>
        /// The same name is used to register, read and delete, so a task stored under any other
        /// name is never seen or touched here.
        /// </summary>
        string taskName = "DICOM Print Studio Backup";
        /// <summary>
        /// The tool is expected in the application's base directory; the path is joined by plain
        /// concatenation.
        /// </summary>
        string backupCliPath = AppDomain.CurrentDomain.BaseDirectory + "DICOMPSBackupCli.exe";
        public ctrlTaskSched()
        {
            InitializeComponent();
            TraduzirForm();
        }
        /// <summary>
        /// The panel stays disabled until the schedule button opens it. The picker formats are set
        /// before getTask writes the task's date and time into them.
        /// </summary>
        private void ctrlTaskSched_Load(object sender, EventArgs e)
        {
            pnlScheduler.Enabled = false;

            dtpicDia.Format = DateTimePickerFormat.Custom;
            dtpicDia.CustomFormat = "dd/MM/yyyy";
            dtpicHora.Format = DateTimePickerFormat.Custom;
            dtpicHora.CustomFormat = "HH:mm:ss";
            dtpicHora.ShowUpDown = true;

            getTask(taskName);
        }
        /// <summary>
        /// Each day is a distinct flag bit and each box is read once, so adding gives the same
        /// result as OR-ing. For example, Segunda and Sexta checked give Monday | Friday.
        /// </summary>
        private DaysOfTheWeek buildDaysOfWeek()
        {
            DaysOfTheWeek daysOfWeek = new DaysOfTheWeek();
            if (chkDomingo.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Sunday;
            }
            if (chkSegunda.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Monday;
            }
            if (chkTerca.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Tuesday;
            }
            if (chkQuarta.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Wednesday;
            }
            if (chkQuinta.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Thursday;
            }
            if (chkSexta.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Friday;
            }
            if (chkSabado.Checked)
            {
                daysOfWeek += (int)DaysOfTheWeek.Saturday;
            }
            return daysOfWeek;
        }
        /// <summary>
        /// The panel is disabled even when registerTask did nothing because no day was checked.
        /// </summary>
        private void btnSalvarEvento_Click(object sender, EventArgs e)
        {
            registerTask();
            pnlScheduler.Enabled = false;
        }
        private void registerTask()
        {
            // With no day checked, nothing is registered and no message is shown.
            if (chkDomingo.Checked || chkSegunda.Checked || chkTerca.Checked || chkQuarta.Checked || chkQuinta.Checked || chkSexta.Checked || chkSabado.Checked)
            {
                using (TaskService ts = new TaskService())
                {
                    TaskDefinition td = ts.NewTask();
                    td.RegistrationInfo.Description = "DICOM Print Studio Backup";
                    td.Principal.LogonType = TaskLogonType.InteractiveToken;
                    // Load sets dtpicDia to dd/MM/yyyy and dtpicHora to 24-hour HH:mm:ss whatever
                    // the culture, the only picker texts ParseExact accepts here.
                    DateTime thedate = DateTime.ParseExact(
                        dtpicDia.Text + " " + dtpicHora.Text, "dd/MM/yyyy HH:mm:ss",
                        System.Globalization.CultureInfo.InvariantCulture);

                    // StartBoundary gives both the first day and the time of day at which each
                    // selected weekday fires.
                    td.Triggers.Add(new WeeklyTrigger { StartBoundary = thedate, DaysOfWeek = buildDaysOfWeek() });
                    // A non-empty temp_ value overrides the configured folder. When
                    // temp_ZipBackupDir is set, both destinations use it, and the DICOMPS\ and
                    // ZIP\ subfolders added below keep the two destinations apart.
                    string src = Config.temp_DICOMPSDataDir.Length > 0 ? Config.temp_DICOMPSDataDir : Config.pastaDeDados;
                    string ddst = Config.temp_ZipBackupDir.Length > 0 ? Config.temp_ZipBackupDir : Config.pastaDeBackupBasico;
                    string zdst = Config.temp_ZipBackupDir.Length > 0 ? Config.temp_ZipBackupDir : Config.pastaDeBackupZip;
                    string maxzip = 5.ToString();

                    // The trailing separator lets the subfolder name be appended directly.
                    if (!ddst.EndsWith("\\")) ddst = ddst + "\\";
                    if (!zdst.EndsWith("\\")) zdst = zdst + "\\";
                    string optionZip = chkZipBackup.Checked ? "-zip " : "";
                    string optionDir = chkDirBackup.Checked ? "-dir " : "";
                    // Each path argument is quoted, as a folder may hold spaces, and a final \ is
                    // doubled so that it does not escape the closing quote.
                    Func<string, string> entreAspas = s => "\"" + s + (s.EndsWith("\\") ? "\\" : "") + "\"";
                    // For example, with only Backup em ZIP checked and zdst "D:\Bk", the arguments
                    // start with -zip and include "zdst=D:\Bk\ZIP\\" in quotes, ending with
                    // maxzip=5.
                    string cdoOptions = optionZip + optionDir + entreAspas("src=" + src) + " " + entreAspas("ddst=" + ddst + "DICOMPS\\") + " " + entreAspas("zdst=" + zdst + "ZIP\\") + " maxzip=" + maxzip;
                    td.Actions.Add(new ExecAction(backupCliPath, cdoOptions, null));
                    // Registers the task in the scheduler's root folder, where getTask and
                    // getAndDeleteTask look it up by the same name.
                    ts.RootFolder.RegisterTaskDefinition(taskName, td);

                    //Verifica se tarefa foi salva no agendador
                    getTask(taskName);
                }
            }
        }
        /// <summary>
        /// Returns without changing the form when no task exists. Otherwise it reads only the first
        /// trigger, which registerTask creates as a weekly one.
        /// </summary>
        private void getTask(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                Task task = ts.GetTask(taskName);
                if (task == null)
                {
                    return;
                }
                dtpicDia.Text = task.Definition.Triggers[0].StartBoundary.Date.ToString("dd/MM/yyyy");
                dtpicHora.Text = task.Definition.Triggers[0].StartBoundary.ToString("HH:mm:ss");
                // The flag enum's ToString joins the set days with ", ", e.g. "Monday, Friday",
                // and the names compared are the enum's English names; all seven days read
                // "AllDays", which is spelled out. Boxes are only checked here, never cleared.
                string[] diasDaWeek = ((WeeklyTrigger)task.Definition.Triggers[0]).DaysOfWeek.ToString().Replace("AllDays", "Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday").Split(new[] { ", " }, StringSplitOptions.None);
                for (int i = 0; i < diasDaWeek.Length; i++)
                {
                    if (diasDaWeek[i] == "Sunday") chkDomingo.Checked = true;
                    if (diasDaWeek[i] == "Monday") chkSegunda.Checked = true;
                    if (diasDaWeek[i] == "Tuesday") chkTerca.Checked = true;
                    if (diasDaWeek[i] == "Wednesday") chkQuarta.Checked = true;
                    if (diasDaWeek[i] == "Thursday") chkQuinta.Checked = true;
                    if (diasDaWeek[i] == "Friday") chkSexta.Checked = true;
                    if (diasDaWeek[i] == "Saturday") chkSabado.Checked = true;
                }
                // The trigger's English description is turned into Portuguese by substring
                // replacement, so any wording these patterns do not match stays in English.
                lblScheduleDescription.Text = task.Definition.Triggers[0].ToString().Replace("of every week", ", em todas as semanas").Replace("every", " ").Replace(("starting "), ("a partir de ")).Replace("At ", "As ").Replace("  ", " ").Replace(" ,", ",");
            }
        }
        /// <summary>
        /// On failure the message is shown and the panel keeps its current state.
        /// </summary>
        private void btnCancelarAgendamento_Click(object sender, EventArgs e)
        {
            try
            {
                getAndDeleteTask(taskName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            pnlScheduler.Enabled = false;
        }
        /// <summary>
        /// Returns quietly when no task exists. The administrator check comes only after the task
        /// is found, so a user without that role sees an error only when there is something to
        /// delete.
        /// </summary>
        private void getAndDeleteTask(string taskName)
        {
            using (TaskService ts = new TaskService())
            {
                Task task = ts.GetTask(taskName);
                if (task == null)
                {
                    return;
                }

                //Se não for administrador, não poderá deletar a tarefa
                WindowsIdentity wi = WindowsIdentity.GetCurrent();
                WindowsPrincipal wp = new WindowsPrincipal(wi);
                if (!wp.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    throw new Exception("Não é possível editar a tarefa com o nível de permissões de '" + wi.Name + "'." + "Mesmo que você esteja usando uma conta de administrador, use a opção 'Executar como administrador' ao rodar o DICOM Print Studio.");
                }

                ts.RootFolder.DeleteTask(taskName, true);
            }
        }
        private void btnScheduleBackups_Click(object sender, EventArgs e)
        {
            scheduleBackups();
        }
        /// <summary>
        /// The existing task is deleted before the panel opens, so after this no schedule exists
        /// until Agendar registers a new one. If deletion fails, the form is left unchanged.
        /// </summary>
        private void scheduleBackups()
        {
            try
            {
                getAndDeleteTask(taskName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The pickers are reset to the current moment in the formats set by Load, and all day
            // boxes are cleared.
            dtpicHora.Text = DateTime.Now.ToString("HH:mm:ss");
            dtpicDia.Text = DateTime.Now.ToString("dd/MM/yyyy");
            chkDomingo.Checked = false;
            chkSegunda.Checked = false;
            chkTerca.Checked = false;
            chkQuarta.Checked = false;
            chkQuinta.Checked = false;
            chkSexta.Checked = false;
            chkSabado.Checked = false;
            pnlScheduler.Enabled = true;
            lblScheduleDescription.Text = "";
        }
        /// <summary>
        /// Reached only through btnEnumAll, which the designer creates hidden and disabled.
        /// </summary>
        private void EnumAllTasks()
        {
            using (TaskService ts = new TaskService())
                EnumFolderTasks(ts.RootFolder);        // Recursively enumerates all tasks at root and in subfolders
        }
        /// <summary>
        /// Visits the tasks of a folder, calling ActOnTask on each, then recurses into each
        /// subfolder, so the walk is depth-first.
        /// </summary>
        private void EnumFolderTasks(TaskFolder fld)
        {
            string outstr = "";
            foreach (Task t in fld.Tasks)
            {
                ActOnTask(t);
                outstr = outstr + t.Name + " ";
            }
            foreach (TaskFolder sub in fld.SubFolders)
                EnumFolderTasks(sub);
        }
        private void ActOnTask(Task t)
        {
        }
        private void btnEnumAll_Click(object sender, EventArgs e)
        {
            EnumAllTasks();
        }
        private void btnFluent_Click(object sender, EventArgs e)
        {
            fluent();
        }
        /// <summary>
        /// Reached only through btnFluent, which the designer creates hidden and disabled. It
        /// registers a daily notepad task under the same taskName that the backup uses.
        /// </summary>
        private void fluent()
        {
            using (TaskService ts = new TaskService())
            {
                TaskDefinition td = ts.NewTask();
                td.RegistrationInfo.Description = "Does something";

                var daily = new DailyTrigger { DaysInterval = 1 };
                td.Triggers.Add(daily);

                td.Actions.Add(new ExecAction("notepad.exe", "c:\\test.log", null));

                ts.RootFolder.RegisterTaskDefinition(taskName, td);
            }
        }
    }
}
