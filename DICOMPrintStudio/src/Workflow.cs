/*
 * Keeps the application's shared static state: the registered modes (Modo) with their steps
 * (Etapa), the current and previous mode, and cached titles. It also holds the current step's
 * visual interface number and the open patients. init must run before anything else, because it
 * creates the lists, registers the four modes and starts in the new-patient mode. selecionarModo
 * switches mode and step and refreshes the cached values. The patient methods keep pacientes,
 * NumPacientes, PacienteAtual and the selection in Globals consistent with each other. ErrorBox
 * shows an exception in a dialog.
 */
using DICOMPrintStudio.Resources;
using DICOMPrintStudio.Tapete;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DICOMPrintStudio
{
    public static class Workflow
    {
        /// <summary>
        /// List entry pairing a patient's name with its id; ToString returns the name, so list
        /// controls show the name while Id identifies the patient.
        /// </summary>
        public class itemLstPacientes
        {
            private string nomeDoPaciente;
            private int idDoPaciente;
            public itemLstPacientes(string nome, int id)
            {
                nomeDoPaciente = nome;
                idDoPaciente = id;
            }
            public override string ToString()
            {
                return nomeDoPaciente;
            }
            public int Id
            {
                get { return idDoPaciente; }
            }
            public string Nome
            {
                get { return nomeDoPaciente; }
            }
        }

        /// <summary>
        /// These lists stay null until init runs, so every method that touches them depends on init
        /// having been called.
        /// </summary>
        private static List<Modo> modos;
        private static List<Etapa> etapas;
        private static Modo modoAtual;
        private static Modo modoAnterior;
        private static Etapa etapaAtual;
        private static int interfaceVisual;
        private static string tituloModo;
        private static string tituloEtapa;
        private static Image imagem;
        /// <summary>
        /// Set by selecionarModo to the visual interface number of the step that was current before
        /// the switch.
        /// </summary>
        public static int Hide;
        public static List<Paciente> pacientes;
        public static List<XrayImage> canvasImgList = new List<XrayImage>();
        /// <summary>
        /// Counts patients added through adicionaPaciente or novoPaciente, and adicionaPaciente
        /// uses it as an index, so it must equal pacientes.Count.
        /// </summary>
        public static int NumPacientes = 0;
        public static Paciente PacienteAtual;

        public static List<Modo> Modos
        {
            get { return modos; }
        }

        public static Modo ModoAtual
        {
            get { return modoAtual; }
            set { modoAtual = value; }
        }
        public static Modo ModoAnterior
        {
            get { return modoAnterior; }
        }
        public static Etapa EtapaAtual
        {
            get { return etapaAtual; }
            set { etapaAtual = value; }
        }

        public static int InterfaceVisual
        {
            get { return interfaceVisual; }
            set { interfaceVisual = value; }
        }

        public static string TituloModo
        {
            get { return tituloModo; }
            set { tituloModo = value; }
        }

        public static string TituloEtapa
        {
            get { return tituloEtapa; }
            set { tituloEtapa = value; }
        }

        public static Image Imagem
        {
            get { return imagem; }
            set { imagem = value; }
        }

        public static void init()
        {
            // The lists are created before reset, because reset clears pacientes.
            etapas = new List<Etapa>();
            modos = new List<Modo>();
            pacientes = new List<Paciente>();
            reset();
            setupModos();

            // Index 1 is the new-patient mode registered in setupModos, so the application starts
            // on its personal data step.
            modoAtual = modos[1];
            etapaAtual = modoAtual.EtapaAtual;
            interfaceVisual = modoAtual.EtapaAtual.InterfaceVisual;
            tituloModo = modoAtual.Titulo;
            tituloEtapa = modoAtual.EtapaAtual.Titulo;
        }

        /// <summary>
        /// Clears only the patient state and the global selection; modes, steps and titles are
        /// kept.
        /// </summary>
        public static void reset()
        {
            pacientes.Clear();
            Globals.listSelectedPatients.Clear();
            Globals.selectedPatientCount = 0;
            NumPacientes = 0;
            PacienteAtual = null;
        }

        /// <summary>
        /// If idModo is not registered, FindIndex gives -1 and the indexer throws before any state
        /// changes except modoAnterior and Hide.
        /// </summary>
        public static void selecionarModo(int idModo, int idEtapa)
        {
            int indexModo = modos.FindIndex(modo => modo.Id.Equals(idModo));
            modoAnterior = modoAtual;
            // Hide holds the visual interface of the previous mode's current step so the caller
            // can hide it; it is read before the step changes, as the mode may be the same.
            Hide = modoAnterior.EtapaAtual.InterfaceVisual;
            modoAtual = modos[indexModo];
            // The step change is delegated to the mode, and the cached step, titles and interface
            // are copied afterwards so they match the new step.
            modoAtual.selecionarEtapa(idEtapa);
            etapaAtual = modoAtual.EtapaAtual;
            tituloModo = modoAtual.Titulo;
            tituloEtapa = etapaAtual.Titulo;
            interfaceVisual = etapaAtual.InterfaceVisual;
        }

        private static void setupModos()
        {
            // Mode ids match their list positions 0 to 3, which init relies on. Modes 2 and 3
            // register the same three steps, and each step's interface number equals its id. Every
            // mode starts on its first step.
            modos.Add(new Modo(0, Rotulos.Buscar,DICOMPSResources.btnFindPatient));
            Modo buscar = modos[0];
            buscar.AddEtapa(new Etapa(0, Rotulos.BuscarPacientes, 0));
            buscar.EtapaAtual = buscar.Etapas[0];

            modos.Add(new Modo(1, Rotulos.NovoPaciente,DICOMPSResources.btnNewPatient));
            Modo novo = modos[1];
            novo.AddEtapa(new Etapa(1, Rotulos.DadosPessoais, 1));            
            novo.EtapaAtual = novo.Etapas[0];

            modos.Add(new Modo(2, Rotulos.Nome,DICOMPSResources.btnPatient));
            Modo modo = modos[2];
            modo.AddEtapa(new Etapa(1, Rotulos.DadosPessoais, 1));
            modo.AddEtapa(new Etapa(2, Rotulos.EscanearEEditarImagens, 2));
            modo.AddEtapa(new Etapa(3, Rotulos.MontarLayout, 3));
            modo.EtapaAtual = modo.Etapas[0];

            modos.Add(new Modo(3, "Diversos pacientes",DICOMPSResources.btnPatient));
            Modo modox = modos[3];
            modox.AddEtapa(new Etapa(1, Rotulos.DadosPessoais, 1));
            modox.AddEtapa(new Etapa(2, Rotulos.EscanearEEditarImagens, 2));
            modox.AddEtapa(new Etapa(3, Rotulos.MontarLayout, 3));
            modox.EtapaAtual = modox.Etapas[0];
        }

        /// <summary>
        /// If no open patient has this id, Find returns null and reading Nome throws. An empty name
        /// keeps the mode's title, while a non-empty name overwrites that mode's Titulo.
        /// </summary>
        public static Paciente setPacienteAtual(int id)
        {
            PacienteAtual = encontrarPacientePorId(id);
            if (PacienteAtual.Nome != "")
            {
                modoAtual.Titulo = PacienteAtual.Nome;
            }
            tituloModo = modoAtual.Titulo;

            return PacienteAtual;
        }

        /// <summary>
        /// Appends the patient and makes it current; for example, after novoPaciente the count is
        /// 1, so adding makes it 2 and selects index 1.
        /// </summary>
        public static void adicionaPaciente(Paciente paciente)
        {
            pacientes.Add(paciente);
            NumPacientes++;
            PacienteAtual = pacientes[NumPacientes -1];

        }


        /// <summary>
        /// Replaces all open patients with one new, unsaved patient, which also becomes the only
        /// entry in the global selection.
        /// </summary>
        public static void novoPaciente()
        {
            reset();            
            pacientes.Add(new Paciente());
            NumPacientes = 1;
            PacienteAtual = pacientes[0];

            Globals.listSelectedPatients.Add( pacientes[0]);
            Globals.selectedPatientCount = 1;
        }

        public static Paciente encontrarPacientePorId(int id)
        {
            // Returns the first patient with a matching id, or null if there is none.
            return pacientes.Find(p => p.Id == id);
        }

        public static void ErrorBox(Exception ex, string title, string customMessage)
        {
            // A null exception is replaced by a fresh one that was never thrown, so its message
            // and stack trace can still be read.
            var ugly = new Exception();
            if (ex == null)
                ex = ugly;

            string typeName = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
            // Looks up the internal Windows Forms grid error dialog by name through reflection;
            // GetType returns null when the type is absent.
            Type gridErrorDlgType = typeof(System.Windows.Forms.Form).Assembly.GetType(typeName);
            if (gridErrorDlgType == null)
            {
                // Mono's Windows Forms has no such dialog: the same title and message go in a plain box.
                System.Windows.Forms.MessageBox.Show(customMessage + " " + ex.Message, title);
                return;
            }
            // The dialog is built by passing a new PropertyGrid to its constructor, and its
            // Details and Message properties are then set by reflection.
            System.Windows.Forms.Form gridErrorDlg
                = (System.Windows.Forms.Form)Activator
                            .CreateInstance(gridErrorDlgType
                                    , new object[] { new System.Windows.Forms.PropertyGrid() }
                            );
            gridErrorDlg.Text = title;
            // Sets the 'Details' text
            gridErrorDlgType.GetProperty("Details")
                        .SetValue(gridErrorDlg,
                                    ex.StackTrace,
                                    new object[] { });
            // Sets the 'Message' (first-level nested exception message)
            gridErrorDlgType.GetProperty("Message")
                        .SetValue(gridErrorDlg,
                                    customMessage + " " + ex.Message,
                                    new object[] { });

            // Shown modally, and disposed once the user closes it.
            gridErrorDlg.ShowDialog();
            gridErrorDlg.Dispose();
        }
    }
}
