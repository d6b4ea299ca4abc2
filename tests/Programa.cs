using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DICOMPrintStudio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens the program as Program.Main does once its licence check has passed, and drives its
    /// windows.
    /// </summary>
    public static class Programa
    {
        static Programa()
        {
            // Mono's Windows Forms starts GTK 2 to read the desktop's colours, except on KDE's
            // desktop. With OpenCV's GTK 3 already loaded by other tests, that start ends the
            // process.
            Environment.SetEnvironmentVariable("DESKTOP_SESSION", "KDE");
        }

        public static frmMainForm Abrir()
        {
            Assert.True(Config.LoadXMLConfigs());
            Assert.True(DicomConfig.LoadXMLConfigs());
            CultureInfo cultureInfo = new CultureInfo(Config.SwLanguage);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            Thread.CurrentThread.CurrentCulture = cultureInfo;
            // The program's folder, where it finds its resources and layouts, is the test's, not
            // the test host's.
            Config.pastaDoAplicativo = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            Config.pastaDeRecursos = Config.pastaDoAplicativo + "resources/";
            new Setup().criaPastasDeDados();
            new Vintasoft.Twain.TwainGlobalSettings().Register("Example Company", "user@mail.example", "TWAIN_REGISTRATION_CODE");
            frmMainForm form = new frmMainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Tela<T>(Control raiz) where T : Control
        {
            foreach (Control c in raiz.Controls)
            {
                if (c is T) return (T)c;
                T achado = Tela<T>(c);
                if (achado != null) return achado;
            }
            return null;
        }

        public static void Preencher(ctrlPaciente tela, string codigo, string nome, string nascimento, string dentista)
        {
            Achar<TextBox>(tela, "txtCodigo").Text = codigo;
            Achar<TextBox>(tela, "txtNome").Text = nome;
            Achar<MaskedTextBox>(tela, "txtDataDeNascimento").Text = nascimento;
            Achar<TextBox>(tela, "txtNomeDoDentista").Text = dentista;
        }

        // A patient created through the new patient screen, as a user does.
        public static Paciente Criar(frmMainForm form, string codigo, string nome, string dentista = "Dr. Souza")
        {
            ClicarNoBotao(Barra(form, 0), "Novo paciente");
            ctrlPaciente tela = Tela<ctrlPaciente>(form);
            Preencher(tela, codigo, nome, "15/03/1990", dentista);
            Assert.Empty(Responder(() => Clicar(tela, "btnEditarSalvar")));
            return Workflow.PacienteAtual;
        }

        public static T Achar<T>(Control raiz, string nome) where T : Control
        {
            return (T)raiz.Controls.Find(nome, true)[0];
        }

        public static void Clicar(Control raiz, string nome)
        {
            Achar<Button>(raiz, nome).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// A tool strip button kept in a private field of its screen.
        /// </summary>
        public static ToolStripItem Item(Control tela, string nome)
        {
            return (ToolStripItem)tela.GetType().GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tela);
        }

        public static void ClicarNoItem(Control tela, string nome)
        {
            Item(tela, nome).PerformClick();
            Application.DoEvents();
        }

        public static void ClicarNoBotao(ToolStrip barra, string texto)
        {
            barra.Items.Cast<ToolStripItem>().First(i => i.Text == texto).PerformClick();
            Application.DoEvents();
        }

        public static ToolStrip Barra(Form form, int indice)
        {
            // The mode buttons come first, then the step buttons.
            return form.Controls.OfType<ToolStrip>().OrderBy(t => t.Top).ElementAt(indice);
        }

        public static object Chamar(object alvo, string metodo, params object[] args)
        {
            return alvo.GetType().GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(alvo, args);
        }

        /// <summary>
        /// Runs the action, answering each message box it opens with resposta, and returns their
        /// texts.
        /// </summary>
        public static List<string> Responder(Action acao, DialogResult resposta = DialogResult.OK)
        {
            List<string> textos = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (texto != null)
                    {
                        textos.Add((string)texto.GetValue(f));
                        f.DialogResult = resposta;
                    }
                }
            };
            timer.Start();
            try
            {
                acao();
                Application.DoEvents();
            }
            finally
            {
                timer.Stop();
            }
            return textos;
        }

        private static Random sorteio = new Random();

        /// <summary>
        /// A patient code of digits, as the search takes a code.
        /// </summary>
        public static string NovoCodigo()
        {
            return sorteio.Next(100000000, 999999999).ToString();
        }
    }
}
