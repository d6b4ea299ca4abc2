/*
 * Drives the program's Windows Forms UI inside the test process. Each test opens the main window
 * with Abrir, moves between screens with toolbar buttons, fills fields and clicks buttons through
 * the helpers of Programa, and answers message boxes through Responder. Results are checked on the
 * screen, by loading Paciente records back from the database, and through the static Workflow
 * state. That state, the database and the Config folders are shared across tests, so the class
 * belongs to the non-parallel Programa collection, and each test works on patients with fresh
 * codes from NovoCodigo. Protected handlers and private fields are reached by name through
 * reflection.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DICOMPrintStudio;
using DICOMPrintStudio.Forms;
using Xunit;
using static Tests.Programa;

namespace Tests
{
    /// <summary>
    /// Finding, creating and editing patients through the main window.
    /// </summary>
    [Collection("Programa")]
    public class PacienteTests
    {
        /// <summary>
        /// Types the text into the search screen's box and runs the search; the result grid it
        /// returns is what Nomes and Marcar read.
        /// </summary>
        static DataGridView Buscar(frmMainForm form, string texto)
        {
            ctrlBuscarPaciente busca = Tela<ctrlBuscarPaciente>(form);
            Achar<TextBox>(busca, "txtBuscarPorNome").Text = texto;
            Clicar(busca, "btnBuscar");
            return Achar<DataGridView>(busca, "grdResultadosDaBusca");
        }

        /// <summary>
        /// Column 1 holds the patient name; column 0 is the tick box that Marcar clicks and other
        /// tests read as bool.
        /// </summary>
        static string[] Nomes(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray();
        }

        // A click on the row's tick box, through the grid's own mouse handling.
        static void Marcar(frmMainForm form, DataGridView grid, int linha)
        {
            // Column 0's display rectangle gives the tick box's place, and the click is aimed at
            // its centre in grid coordinates.
            Rectangle caixa = grid.GetCellDisplayRectangle(0, linha, false);
            MouseEventArgs clique = new MouseEventArgs(MouseButtons.Left, 1, caixa.X + caixa.Width / 2, caixa.Y + caixa.Height / 2, 0);
            // The grid's protected handlers are called by name in the order a real click raises
            // them, so the grid toggles the box through its own logic; OnClick takes plain
            // EventArgs. DoEvents then runs what the handlers queued before the caller looks at
            // the grid.
            foreach (string evento in new[] { "OnMouseDown", "OnMouseUp", "OnClick", "OnMouseClick" })
                Chamar(grid, evento, evento == "OnClick" ? new EventArgs() : clique);
            Application.DoEvents();
        }


        [Fact]
        public void ProgramaRecusaALicencaEAtrasDelaAbreAJanela()
        {
            // The program started alone under mono must end by itself within 30 s.
            Process mono = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(frmMainForm).Assembly.Location + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.True(mono.WaitForExit(30000));
            // Exit code 0 is required before the test opens the main window in process.
            Assert.Equal(0, mono.ExitCode);

            frmMainForm form = Abrir();
            // Config.pastaDeDados is joined to file names by plain concatenation, so it must end
            // with a directory separator.
            Assert.True(Directory.Exists(Config.pastaDeImagensOriginais));
            Assert.True(File.Exists(Config.pastaDeDados + "DICOMPrintStudio.db"));
            Assert.True(File.Exists(Config.pastaDeDados + "logo.png"));
            Assert.Equal("Novo paciente - Dados pessoais", form.Text);
            Assert.True(Tela<ctrlPaciente>(form).Visible);
            form.Close();
        }

        [Fact]
        public void CriaPacienteComFotoEReabreComoFoiSalvo()
        {
            frmMainForm form = Abrir();
            ctrlPaciente tela = Tela<ctrlPaciente>(form);
            string codigo = NovoCodigo();
            // The name goes in with spaces around it and is expected back trimmed; dates are
            // written day first.
            Preencher(tela, codigo, "  Maria da Silva ", "15/03/1990", "Dr. Souza");
            string foto = Path.Combine(Path.GetTempPath(), codigo + ".jpg");
            new Bitmap(40, 40).Save(foto, ImageFormat.Jpeg);
            // The private path field is set by reflection, so the save takes the 40x40 JPEG from
            // there without a file dialog.
            tela.GetType().GetField("caminhoFotoPaciente", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tela, foto);

            // Saving a new patient shows no message box, so Responder's list must be empty.
            Assert.Empty(Responder(() => Clicar(tela, "btnEditarSalvar")));

            // The new patient moves into the patient mode.
            Assert.Equal(2, Workflow.ModoAtual.Id);
            Assert.Equal("Maria da Silva - Dados pessoais", form.Text);
            // The record is loaded by Workflow.PacienteAtual.Id, so these checks see what the
            // database holds and not the form's fields.
            Paciente salvo = new Paciente(Workflow.PacienteAtual.Id);
            Assert.Equal(codigo, salvo.Codigo);
            Assert.Equal("Maria da Silva", salvo.Nome);
            Assert.Equal("15/03/1990", salvo.DataDeNascimento);
            Assert.Equal("Dr. Souza", salvo.NomeDoDentista);
            Assert.NotNull(salvo.Foto.Imagem);
            // The photo file is named after the patient's Id, followed by _foto.jpg, under
            // Config.pastaDeFotos.
            Assert.True(File.Exists(Config.pastaDeFotos + salvo.Id + "_foto.jpg"));

            // Reopened from the search, it shows as saved, age included.
            ClicarNoBotao(Barra(form, 0), "Buscar");
            // The patient is found by its unique code, its row ticked and then selected, which
            // fills ctrlPaciente again.
            DataGridView grid = Buscar(form, codigo);
            Marcar(form, grid, 0);
            Clicar(Tela<ctrlBuscarPaciente>(form), "btnSelecionarPacientes");
            Assert.Equal("Maria da Silva", Achar<TextBox>(tela, "txtNome").Text);
            Assert.Equal(codigo, Achar<TextBox>(tela, "txtCodigo").Text);
            // Age in whole years is the year difference, less one while today is still before 15
            // March. A difference of 35 gives 34 before that day and 35 from it on.
            int anos = DateTime.Today.Year - 1990 - (DateTime.Today < new DateTime(DateTime.Today.Year, 3, 15) ? 1 : 0);
            Assert.StartsWith(anos + " anos", Achar<Label>(tela, "lblIdade").Text);

            // A photo picked in an edit that is cancelled is not saved by a later edit.
            FieldInfo pendente = tela.GetType().GetField("caminhoFotoPaciente", BindingFlags.NonPublic | BindingFlags.Instance);
            // The first click enters editing, then a 60x20 photo is chosen and the edit cancelled.
            // The later confirmed save keeps the 40-pixel-high original, so Cancel must drop the
            // pending path.
            Clicar(tela, "btnEditarSalvar");
            string descartada = Path.Combine(Path.GetTempPath(), codigo + "d.jpg");
            new Bitmap(60, 20).Save(descartada, ImageFormat.Jpeg);
            pendente.SetValue(tela, descartada);
            Clicar(tela, "btnCancelar");
            Clicar(tela, "btnEditarSalvar");
            Responder(() => Clicar(tela, "btnEditarSalvar"), DialogResult.Yes);
            Assert.Equal(40, new Paciente(salvo.Id).Foto.Imagem.Height);
            // Delete on the photo, then saving, clears it.
            Clicar(tela, "btnEditarSalvar");
            // The Delete key handler is invoked directly on the photo box, and the confirmed save
            // then stores no photo.
            Chamar(tela, "picFotoDoPaciente_KeyDown", null, new KeyEventArgs(Keys.Delete));
            Responder(() => Clicar(tela, "btnEditarSalvar"), DialogResult.Yes);
            Assert.Null(new Paciente(salvo.Id).Foto.Imagem);

            // English cultures get the age in English.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // The culture is swapped on this thread and put back in finally, so a failure cannot
            // leave en-US for later tests in the collection.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // exibeIdade is reached by reflection on the static DataFormat type; under en-US
                // the date is written month first, 3/15/1990.
                MethodInfo idade = typeof(frmMainForm).Assembly.GetType("DICOMPrintStudio.Data.DataFormat").GetMethod("exibeIdade");
                Assert.StartsWith(anos + " years", (string)idade.Invoke(null, new object[] { "3/15/1990" }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
            form.Close();
        }

        [Fact]
        public void RecusaCodigoDuplicadoNomeDataEDentistaInvalidos()
        {
            frmMainForm form = Abrir();
            string codigo = NovoCodigo();
            // A patient is stored under codigo first, so reusing that code below hits the
            // duplicate check.
            Criar(form, codigo, "Ana Lima");

            ClicarNoBotao(Barra(form, 0), "Novo paciente");
            ctrlPaciente tela = Tela<ctrlPaciente>(form);
            // Each attempt refills every field and leaves only one value wrong, with a fresh code
            // after the first, so each save yields exactly one message. The wrong values are the
            // duplicate code, a blank name, 31 February, which does not exist, and an empty
            // dentist. No save succeeds, so the mode stays 1 instead of the 2 a new patient
            // reaches.
            Preencher(tela, codigo, "Outra Pessoa", "01/01/2000", "Dr. Souza");
            Assert.Equal(new[] { "Codigo do Paciente duplicado." }, Responder(() => Clicar(tela, "btnEditarSalvar")));
            Preencher(tela, NovoCodigo(), "   ", "01/01/2000", "Dr. Souza");
            Assert.Equal(new[] { "Nome deve ser inserido no formato ([sobrenome],[nome]) " }, Responder(() => Clicar(tela, "btnEditarSalvar")));
            Preencher(tela, NovoCodigo(), "Outra Pessoa", "31/02/2000", "Dr. Souza");
            Assert.Equal(new[] { "Formato de datas incorretos. Utilize o formato dd-MM-aaaa" }, Responder(() => Clicar(tela, "btnEditarSalvar")));
            Preencher(tela, NovoCodigo(), "Outra Pessoa", "01/01/2000", "");
            Assert.Equal(new[] { "Nome do dentista inválido" }, Responder(() => Clicar(tela, "btnEditarSalvar")));
            // Nothing was saved: the screen is still the new patient's.
            Assert.Equal(1, Workflow.ModoAtual.Id);
            form.Close();
        }

        [Fact]
        public void EditaComConfirmacaoECancelaUmaEdicao()
        {
            frmMainForm form = Abrir();
            Paciente paciente = Criar(form, NovoCodigo(), "Joao Pereira");
            ctrlPaciente tela = Tela<ctrlPaciente>(form);

            // The first click turns on editing; the second asks for confirmation, which is
            // answered Yes, and saves.
            Clicar(tela, "btnEditarSalvar");
            Achar<TextBox>(tela, "txtNome").Text = "Joao Pereira Neto";
            Assert.Equal(new[] { "Realmente deseja salvar trabalho?" },
                Responder(() => Clicar(tela, "btnEditarSalvar"), DialogResult.Yes));
            Assert.Equal("Joao Pereira Neto", new Paciente(paciente.Id).Nome);

            Clicar(tela, "btnEditarSalvar");
            Achar<TextBox>(tela, "txtNome").Text = "Nome Descartado";
            // Cancel puts back the saved name, disables the box again and writes nothing to the
            // database.
            Clicar(tela, "btnCancelar");
            Assert.Equal("Joao Pereira Neto", Achar<TextBox>(tela, "txtNome").Text);
            Assert.False(Achar<TextBox>(tela, "txtNome").Enabled);
            Assert.Equal("Joao Pereira Neto", new Paciente(paciente.Id).Nome);
            form.Close();
        }

        [Fact]
        public void BuscaPorNomeCodigoDatasRecentesEExcluidosExcluiERestaura()
        {
            frmMainForm form = Abrir();
            // A random surname shared by the three patients lets a name search find exactly them.
            // The order is not fixed, so names are sorted before comparing.
            string sobrenome = "S" + NovoCodigo();
            string codigo = NovoCodigo();
            Criar(form, codigo, "Carla " + sobrenome);
            Criar(form, NovoCodigo(), "Bruno " + sobrenome);
            Criar(form, NovoCodigo(), "Elisa " + sobrenome);
            ClicarNoBotao(Barra(form, 0), "Buscar");
            ctrlBuscarPaciente busca = Tela<ctrlBuscarPaciente>(form);

            Assert.Equal(new[] { "Bruno " + sobrenome, "Carla " + sobrenome, "Elisa " + sobrenome }, Nomes(Buscar(form, sobrenome)).OrderBy(n => n).ToArray());
            // The code search returns only Carla's row, though all three share the surname.
            Assert.Equal(new[] { "Carla " + sobrenome }, Nomes(Buscar(form, codigo)));
            // Digits search by code.
            Assert.Empty(Nomes(Buscar(form, "987654321")));

            MonthCalendar calendario = Achar<MonthCalendar>(busca, "calBuscarPorData");
            // With empty text the calendar range decides: yesterday to today includes patients
            // made now, and 30 to 20 days ago does not.
            calendario.SelectionRange = new SelectionRange(DateTime.Today.AddDays(-1), DateTime.Today);
            Assert.Contains("Carla " + sobrenome, Nomes(Buscar(form, "")));
            calendario.SelectionRange = new SelectionRange(DateTime.Today.AddDays(-30), DateTime.Today.AddDays(-20));
            Assert.DoesNotContain("Carla " + sobrenome, Nomes(Buscar(form, "")));

            // The recent list needs no search text and must include a patient made moments ago.
            Clicar(busca, "btnListarRecentes");
            Assert.Contains("Bruno " + sobrenome, Nomes(Achar<DataGridView>(busca, "grdResultadosDaBusca")));

            // Delete the three ticked: they leave the lists and appear among the deleted ones.
            DataGridView grid = Buscar(form, sobrenome);
            // All three rows are ticked and deleted, so the normal search finds none. Checking the
            // deleted-list box and calling DoEvents lets its handler switch the search to deleted
            // patients, where the three appear.
            for (int i = 0; i < 3; i++)
                Marcar(form, grid, i);
            Clicar(busca, "btnExcluirPacientes");
            Assert.Empty(Nomes(Buscar(form, sobrenome)));
            CheckBox excluidos = Achar<CheckBox>(busca, "checkListarExcluidos");
            excluidos.Checked = true;
            Application.DoEvents();
            grid = Buscar(form, sobrenome);
            Assert.Equal(3, grid.Rows.Count);

            // Two ticked, one unticked and ticked again: both are restored.
            Marcar(form, grid, 0);
            // Row 1 is clicked three times (ticked, unticked, ticked), so two rows end ticked.
            // Their names are read from the grid before restoring.
            Marcar(form, grid, 1);
            Marcar(form, grid, 1);
            Marcar(form, grid, 1);
            string[] restaurados = { Nomes(grid)[0], Nomes(grid)[1] };
            Clicar(busca, "btnRestaurarPacientes");
            // One patient stays deleted, and back in the normal list the two restored names
            // appear, compared in sorted order.
            Assert.Single(Nomes(Buscar(form, sobrenome)));
            excluidos.Checked = false;
            Application.DoEvents();
            Assert.Equal(restaurados.OrderBy(n => n), Nomes(Buscar(form, sobrenome)).OrderBy(n => n));
            form.Close();
        }

        [Fact]
        public void AbreAteQuatroPacientesEMaisUmERecusado()
        {
            frmMainForm form = Abrir();
            string sobrenome = "S" + NovoCodigo();
            for (int i = 0; i < 5; i++)
                Criar(form, NovoCodigo(), "P" + i + " " + sobrenome);
            ClicarNoBotao(Barra(form, 0), "Buscar");
            DataGridView grid = Buscar(form, sobrenome);
            Assert.Equal(5, grid.Rows.Count);
            ctrlBuscarPaciente busca = Tela<ctrlBuscarPaciente>(form);
            ListBox marcados = Achar<ListBox>(busca, "lstPacientesMarcados");

            // Two ticked, then "Novo paciente" and back: nothing stays marked and nothing opens.
            Marcar(form, grid, 0);
            // Leaving for the new-patient screen clears the marked list, and the select click with
            // nothing marked leaves the mode Id at 0.
            Marcar(form, grid, 1);
            ClicarNoBotao(Barra(form, 0), "Novo paciente");
            ClicarNoBotao(Barra(form, 0), "Buscar");
            Assert.Empty(marcados.Items);
            Clicar(busca, "btnSelecionarPacientes");
            Assert.Equal(0, Workflow.ModoAtual.Id);

            // Two ticked, then listed again: they show ticked, so a click on each unticks it.
            grid = Buscar(form, sobrenome);
            Marcar(form, grid, 0);
            Marcar(form, grid, 1);
            // A fresh search shows marked patients already ticked, so clicking each ticked row
            // unticks it and empties the marked list.
            grid = Buscar(form, sobrenome);
            int[] ticadas = grid.Rows.Cast<DataGridViewRow>().Where(r => (bool)r.Cells[0].Value).Select(r => r.Index).ToArray();
            Assert.Equal(2, ticadas.Length);
            foreach (int linha in ticadas)
                Marcar(form, grid, linha);
            Assert.Empty(marcados.Items);
            // Ticking all five stops at four. Row 4 is false both in its stored value and in the
            // value being edited, while the first four show ticked.
            for (int i = 0; i < 5; i++)
                Marcar(form, grid, i);
            Assert.False((bool)grid.Rows[4].Cells[0].Value);
            Assert.False((bool)grid.Rows[4].Cells[0].EditedFormattedValue);
            Assert.All(grid.Rows.Cast<DataGridViewRow>().Take(4), r => Assert.True((bool)r.Cells[0].EditedFormattedValue));
            Assert.Equal(4, marcados.Items.Count);

            // Selecting four moves to mode 3. Distinct Ids show that no patient was added twice,
            // and the patient screen lists all four.
            Clicar(busca, "btnSelecionarPacientes");
            Assert.Equal(3, Workflow.ModoAtual.Id);
            Assert.Equal(4, Workflow.pacientes.Count);
            Assert.Equal(4, Workflow.pacientes.Select(p => p.Id).Distinct().Count());
            ctrlPaciente tela = Tela<ctrlPaciente>(form);
            Assert.True(tela.Visible);
            Assert.Equal(4, Achar<ListBox>(tela, "lstPacientesSelecionados").Items.Count);

            // A step of the same mode hides the step that was shown.
            ClicarNoBotao(Barra(form, 1), "Escanear e editar imagens");
            Assert.Equal(1, Workflow.Hide);
            // A patient added after a new one is the current one.
            Workflow.novoPaciente();
            // After novoPaciente, the instance passed to adicionaPaciente becomes PacienteAtual
            // itself, as Assert.Same requires.
            Paciente outro = new Paciente();
            Workflow.adicionaPaciente(outro);
            Assert.Same(outro, Workflow.PacienteAtual);
            form.Close();
        }

        [Fact]
        public void OcultaUmDentistaDasSugestoesEMostraDeNovo()
        {
            frmMainForm form = Abrir();
            // The dentist name is unique to this run, so the suggestion checks are not affected by
            // other patients' dentists.
            string dentista = "Dr. X" + NovoCodigo();
            Criar(form, NovoCodigo(), "Paulo Reis", dentista);
            ctrlPaciente tela = Tela<ctrlPaciente>(form);
            TextBox txtDentista = Achar<TextBox>(tela, "txtNomeDoDentista");
            Assert.Contains(dentista, txtDentista.AutoCompleteCustomSource.Cast<string>());

            // setCaller ties the panel to the patient screen whose suggestions it updates.
            // DoEvents lets the shown panel fill its list, and Single requires exactly one
            // CheckedListBox and one Button.
            FormSelectDentists painel = new FormSelectDentists();
            painel.setCaller(tela);
            painel.Show();
            Application.DoEvents();
            CheckedListBox lista = painel.Controls.OfType<CheckedListBox>().Single();
            lista.SetItemChecked(lista.Items.IndexOf(dentista), true);
            painel.Controls.OfType<Button>().Single().PerformClick();
            Application.DoEvents();
            // Ticking removes the dentist from the suggestions, and a new panel's LoadXML reports
            // it blacklisted, so the choice outlives the panel instance.
            Assert.DoesNotContain(dentista, txtDentista.AutoCompleteCustomSource.Cast<string>());
            Assert.True(new FormSelectDentists().IsInBlackList(new FormSelectDentists().LoadXML(), dentista));

            painel = new FormSelectDentists();
            painel.setCaller(tela);
            painel.Show();
            Application.DoEvents();
            lista = painel.Controls.OfType<CheckedListBox>().Single();
            // Unticking in a new panel and applying puts the name back among the suggestions.
            lista.SetItemChecked(lista.Items.IndexOf(dentista), false);
            painel.Controls.OfType<Button>().Single().PerformClick();
            Application.DoEvents();
            Assert.Contains(dentista, txtDentista.AutoCompleteCustomSource.Cast<string>());
            form.Close();
        }

        [Fact]
        public void ImportaCartaoSD()
        {
            frmMainForm form = Abrir();
            string conhecido = NovoCodigo(), novo = NovoCodigo();
            Paciente existente = Criar(form, conhecido, "Rita Gomes");
            string pasta = Path.Combine(Path.GetTempPath(), "sd" + NovoCodigo());
            Directory.CreateDirectory(pasta);
            // cartao writes one card entry: a JSON file with code, name and a yyyyMMdd birth date,
            // plus a 30x20 PNG with the same base name.
            Action<string, string, string> cartao = (arquivo, codigo, nome) =>
            {
                File.WriteAllText(Path.Combine(pasta, arquivo + ".json"),
                    "{\n\"PatientID\": \"" + codigo + "\",\n\"PatientName\": \"" + nome + "\",\n\"PatientBirthDate\": \"19850704\"\n}\n");
                new Bitmap(30, 20).Save(Path.Combine(pasta, arquivo + ".png"), ImageFormat.Png);
            };
            // There are four entries: a for the known patient, b for a new one, c whose PNG is
            // removed, and d whose JSON is replaced by one holding only a birth date with colons.
            cartao("a", conhecido, "Rita Gomes");
            cartao("b", novo, "Novo Paciente SD");
            cartao("c", NovoCodigo(), "Sem Imagem");
            File.Delete(Path.Combine(pasta, "c.png"));
            cartao("d", NovoCodigo(), "Linha Quebrada");
            File.WriteAllText(Path.Combine(pasta, "d.json"), "{\n\"PatientBirthDate\": \"1985:07:04\"\n}\n");

            // The importer type is found by name and built with its parameterless constructor;
            // Chamar runs Start on the folder, and the counters are read by reflection.
            Type tipo = typeof(frmMainForm).Assembly.GetType("DICOMPrintStudio.ImportarCartaoSD");
            object importar = Activator.CreateInstance(tipo);
            Chamar(importar, "Start", pasta);

            // Only a and b import an image each, and only b adds a patient; the known code files
            // its image under the existing patient.
            Assert.Equal(2, tipo.GetProperty("numeroDeImagensImportadas").GetValue(importar));
            Assert.Equal(1, tipo.GetProperty("numeroDeNovosPacientes").GetValue(importar));
            Assert.Single(new Paciente(existente.Id).Radiografias);
            DataManager dados = new DataManager();
            Paciente criado = new Paciente(dados.ObterIDpeloCodigo(novo));
            Assert.Equal("Novo Paciente SD", criado.Nome);
            // ObterIDpeloCodigo finds the new patient from the card's code, and the card's
            // 19850704 comes back as 04/07/1985, day first.
            Assert.Equal("04/07/1985", criado.DataDeNascimento);
            Assert.Single(criado.Radiografias);

            // A file without a birth date is not filed under another file's patient, and an
            // image that can't be read is a failure.
            pasta = Path.Combine(Path.GetTempPath(), "sd" + NovoCodigo());
            // A second folder and a new importer are used. Start's object result is cast to bool,
            // and CodigoExiste shows that no patient was stored under e's code.
            Directory.CreateDirectory(pasta);
            string semData = NovoCodigo();
            cartao("e", semData, "Sem Data");
            File.WriteAllText(Path.Combine(pasta, "e.json"), "{\n\"PatientID\": \"" + semData + "\",\n\"PatientName\": \"Sem Data\"\n}\n");
            cartao("f", conhecido, "Rita Gomes");
            File.WriteAllText(Path.Combine(pasta, "f.png"), "sem imagem");
            importar = Activator.CreateInstance(tipo);
            Assert.False((bool)Chamar(importar, "Start", pasta));
            Assert.False(dados.CodigoExiste(semData, 0));
            form.Close();
        }
    }

    /// <summary>
    /// DisableParallelization keeps this collection from running alongside other collections, and
    /// tests within one collection already run one after another.
    /// </summary>
    [CollectionDefinition("Programa", DisableParallelization = true)]
    public class ProgramaCollection { }
}
