// Stand-in for the TaskScheduler package, which drives Windows' Task Scheduler through COM, a
// host that is not here. Registered tasks are kept as XML files of their own, one per task name,
// in the TaskScheduler folder under ApplicationData (TASKSCHEDULER_FOLDER overrides it), so that
// a task registered can be read back, listed and deleted. Nothing runs them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Microsoft.Win32.TaskScheduler
{
    [Flags]
    public enum DaysOfTheWeek : short
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        AllDays = 127
    }

    public enum TaskLogonType
    {
        None,
        Password,
        S4U,
        InteractiveToken,
        Group,
        ServiceAccount,
        InteractiveTokenOrPassword
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; }

        protected string Inicio
        {
            get { return "At " + StartBoundary.ToString("HH:mm", CultureInfo.InvariantCulture); }
        }

        protected string Desde
        {
            get { return ", starting " + StartBoundary.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture); }
        }

        internal abstract void Gravar(XmlElement elemento);
    }

    public class WeeklyTrigger : Trigger
    {
        public WeeklyTrigger()
        {
            WeeksInterval = 1;
        }

        public DaysOfTheWeek DaysOfWeek { get; set; }
        public short WeeksInterval { get; set; }

        /// <summary>
        /// For example "At 10:00 every Monday, Friday of every week, starting 14/12/2026".
        /// </summary>
        public override string ToString()
        {
            string semanas = WeeksInterval == 1 ? "of every week" : "of every " + WeeksInterval + " weeks";
            return Inicio + " every " + DaysOfWeek + " " + semanas + Desde;
        }

        internal override void Gravar(XmlElement elemento)
        {
            elemento.SetAttribute("DaysOfWeek", ((short)DaysOfWeek).ToString(CultureInfo.InvariantCulture));
            elemento.SetAttribute("WeeksInterval", WeeksInterval.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class DailyTrigger : Trigger
    {
        public DailyTrigger()
        {
            DaysInterval = 1;
        }

        public short DaysInterval { get; set; }

        public override string ToString()
        {
            return Inicio + (DaysInterval == 1 ? " every day" : " every " + DaysInterval + " days") + Desde;
        }

        internal override void Gravar(XmlElement elemento)
        {
            elemento.SetAttribute("DaysInterval", DaysInterval.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class ExecAction
    {
        public ExecAction(string path, string arguments, string workingDirectory)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }

        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }

    public class RegistrationInfo
    {
        public string Description { get; set; }
    }

    public class TaskPrincipal
    {
        public TaskLogonType LogonType { get; set; }
    }

    public class TaskDefinition
    {
        internal TaskDefinition()
        {
            RegistrationInfo = new RegistrationInfo();
            Principal = new TaskPrincipal();
            Triggers = new List<Trigger>();
            Actions = new List<ExecAction>();
        }

        public RegistrationInfo RegistrationInfo { get; private set; }
        public TaskPrincipal Principal { get; private set; }
        /// <summary>
        /// Triggers and Actions are plain Lists in this stub; the library exposes them as
        /// TriggerCollection and ActionCollection.
        /// </summary>
        public List<Trigger> Triggers { get; private set; }
        public List<ExecAction> Actions { get; private set; }
    }

    public class Task
    {
        internal Task(string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }
    }

    public class TaskFolder
    {
        private readonly string pasta;

        internal TaskFolder(string pasta)
        {
            this.pasta = pasta;
        }

        private string arquivo(string nome)
        {
            return System.IO.Path.Combine(pasta, nome + ".xml");
        }

        public IEnumerable<Task> Tasks
        {
            get
            {
                if (!Directory.Exists(pasta))
                    return new Task[0];
                return Directory.GetFiles(pasta, "*.xml").OrderBy(a => a)
                    .Select(a => ler(System.IO.Path.GetFileNameWithoutExtension(a))).ToList();
            }
        }

        public IEnumerable<TaskFolder> SubFolders
        {
            // Always empty in this stub, whereas the library lists the folder's real subfolders.
            get { return new TaskFolder[0]; }
        }

        /// <summary>
        /// Writes the definition to an XML file named after path and reads it back, where the
        /// library registers the task with the Windows Task Scheduler service.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            Directory.CreateDirectory(pasta);
            XmlDocument doc = new XmlDocument();
            XmlElement raiz = doc.CreateElement("Task");
            doc.AppendChild(raiz);
            raiz.SetAttribute("Name", path);
            raiz.SetAttribute("Description", definition.RegistrationInfo.Description ?? "");
            raiz.SetAttribute("LogonType", definition.Principal.LogonType.ToString());
            XmlElement gatilhos = doc.CreateElement("Triggers");
            raiz.AppendChild(gatilhos);
            foreach (Trigger trigger in definition.Triggers)
            {
                XmlElement elemento = doc.CreateElement(trigger.GetType().Name);
                elemento.SetAttribute("StartBoundary", trigger.StartBoundary.ToString("s", CultureInfo.InvariantCulture));
                trigger.Gravar(elemento);
                gatilhos.AppendChild(elemento);
            }
            XmlElement acoes = doc.CreateElement("Actions");
            raiz.AppendChild(acoes);
            foreach (ExecAction action in definition.Actions)
            {
                XmlElement elemento = doc.CreateElement("Exec");
                elemento.SetAttribute("Path", action.Path ?? "");
                elemento.SetAttribute("Arguments", action.Arguments ?? "");
                elemento.SetAttribute("WorkingDirectory", action.WorkingDirectory ?? "");
                acoes.AppendChild(elemento);
            }
            doc.Save(arquivo(path));
            return ler(path);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists)
        {
            if (File.Exists(arquivo(name)))
                File.Delete(arquivo(name));
            else if (exceptionOnNotExists)
                throw new FileNotFoundException("The task does not exist.", name);
        }

        internal Task ler(string nome)
        {
            if (!File.Exists(arquivo(nome)))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(arquivo(nome));
            XmlElement raiz = doc.DocumentElement;
            TaskDefinition definition = new TaskDefinition();
            definition.RegistrationInfo.Description = raiz.GetAttribute("Description");
            definition.Principal.LogonType = (TaskLogonType)Enum.Parse(typeof(TaskLogonType), raiz.GetAttribute("LogonType"));
            foreach (XmlElement elemento in raiz["Triggers"].ChildNodes.OfType<XmlElement>())
            {
                Trigger trigger;
                if (elemento.Name == "WeeklyTrigger")
                    trigger = new WeeklyTrigger
                    {
                        DaysOfWeek = (DaysOfTheWeek)short.Parse(elemento.GetAttribute("DaysOfWeek"), CultureInfo.InvariantCulture),
                        WeeksInterval = short.Parse(elemento.GetAttribute("WeeksInterval"), CultureInfo.InvariantCulture)
                    };
                else
                    trigger = new DailyTrigger { DaysInterval = short.Parse(elemento.GetAttribute("DaysInterval"), CultureInfo.InvariantCulture) };
                trigger.StartBoundary = DateTime.Parse(elemento.GetAttribute("StartBoundary"), CultureInfo.InvariantCulture);
                definition.Triggers.Add(trigger);
            }
            foreach (XmlElement elemento in raiz["Actions"].ChildNodes.OfType<XmlElement>())
            {
                definition.Actions.Add(new ExecAction(elemento.GetAttribute("Path"), elemento.GetAttribute("Arguments"),
                    elemento.GetAttribute("WorkingDirectory") == "" ? null : elemento.GetAttribute("WorkingDirectory")));
            }
            return new Task(raiz.GetAttribute("Name"), definition);
        }
    }

    public class TaskService : IDisposable
    {
        public TaskService()
        {
            string pasta = Environment.GetEnvironmentVariable("TASKSCHEDULER_FOLDER")
                ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskScheduler");
            RootFolder = new TaskFolder(pasta);
        }

        public TaskFolder RootFolder { get; private set; }

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        public Task GetTask(string taskPath)
        {
            return RootFolder.ler(taskPath);
        }

        /// <summary>
        /// Empty in this stub; the library's Dispose releases its connection to the Task Scheduler
        /// service.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
