/*
 * Edits and shows one patient at a time, taken from the shared Workflow. init opens either a fresh
 * patient in edit mode or the current patient in display mode, then loads the dentist autocomplete
 * list and the patient list. estouEditando records which of modoEditar or modoExibir ran last, and
 * it decides what the save button, double-clicking the photo and the Delete key do. processaForm
 * checks the fields in order, writes them to the Paciente, saves and reloads it, then raises
 * evtPacienteCriado. Choosing a name in the list makes that patient current in Workflow and raises
 * evtPacienteSelecionado.
 */
using DICOMPrintStudio.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    public partial class ctrlPaciente : UserControl
    {
        #region atributos

        /// <summary>
        /// Always assigned from Workflow.PacienteAtual, so it must be reassigned whenever
        /// Workflow's current patient changes. It is null until init runs.
        /// </summary>
        private Paciente paciente;
        /// <summary>
        /// Set by modoEditar and cleared by modoExibir; btnOk_Click, the photo double-click and the
        /// Delete key all read it.
        /// </summary>
        private bool estouEditando;

        /// <summary>
        /// A non-empty value means a photo was picked but not yet saved. Saving, the Delete key
        /// and leaving the edit set it back to "".
        /// </summary>
        private string caminhoFotoPaciente = "";
        /// <summary>
        /// The placeholder that the Delete key shows. Each read of the resource gives a new
        /// bitmap, so saving compares the picture with this one.
        /// </summary>
        private Image fotoApagada = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
        private DataManager dataManager = new DataManager();

        /// <summary>
        /// Names returned by FormSelectDentists.LoadXML; any dentist on this list is left out of
        /// the autocomplete suggestions.
        /// </summary>
        private List<string> blackList;

        #endregion

        #region Construtores, Destrutores e Inicializadores

        public ctrlPaciente()
        {
            this.InitializeComponent();
            this.picFotoDoPaciente.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(this.picFotoDoPaciente_KeyDown);
            // Runs after InitializeComponent so the resource texts replace the designer's fixed
            // texts.
            TraduzirForm();
        }

        /// <summary>
        /// With ehNovo true, Workflow is reset and a new patient is opened straight in edit mode;
        /// otherwise Workflow's current patient is shown read-only.
        /// </summary>
        public void init(bool ehNovo = true)
        {
            //Trata o formato de data para pt-br
            CultureInfo ci = Thread.CurrentThread.CurrentCulture;
            string patternShortDate = ci.DateTimeFormat.ShortDatePattern;
            string patternShortTime = ci.DateTimeFormat.ShortTimePattern;

            // Only the hint shown to the user changes: a pattern such as dd/MM/yyyy becomes
            // dd/mm/yyyy after the MM swap and dd/mm/aaaa after the yyyy swap. The real culture
            // pattern is left as it is.
            if (ci.Name == "pt-BR")
            {
                patternShortDate = patternShortDate.Replace("yyyy", "aaaa");
                patternShortDate = patternShortDate.Replace("MM", "mm");
            }
            lblDateFormatt.Text = "( " + patternShortDate + " )";

            //Trata a máscara do textBox para aceitar data pt-BR
            if (ci.Name == "pt-BR")
            {
                // Two, two and four digits fit the pt-BR day/month/year date. Other cultures keep
                // the box without a mask.
                txtDataDeNascimento.Mask = "00/00/0000";
            }

            if (ehNovo)
            {
                Workflow.reset();
                Workflow.novoPaciente();
                this.paciente = Workflow.PacienteAtual;
                modoEditar(true);
            }
            else
            {
                this.paciente = Workflow.PacienteAtual;
                modoExibir();
            }

            obtemListaDeDentistas();

            // Filled last because setting SelectedIndex fires SelectedIndexChanged. That runs
            // selecionarPaciente for the current patient and raises evtPacienteSelecionado while
            // init is still running.
            preencheListaPacientes();
        }

        #endregion

        #region métodos privados

        /// <summary>
        /// Rebuilds the dentist autocomplete list from the database, skipping names on the black
        /// list. Called by init and refreshBlackList.
        /// </summary>
        private void obtemListaDeDentistas()
        {
            DICOMPrintStudio.Forms.FormSelectDentists fd = new Forms.FormSelectDentists();
            blackList = fd.LoadXML();

            DataSet dsAutoComplete = dataManager.listarDentistas();

            // If no table comes back, the previous autocomplete source stays in place.
            if (dsAutoComplete.Tables.Count != 0)
            {
                AutoCompleteStringCollection recordset = new AutoCompleteStringCollection();

                foreach (DataRow line in dsAutoComplete.Tables[0].Rows)
                {
                    // Only the first column of each row is read as the dentist's name.
                    string nameDentist = line[0].ToString();

                    if (!fd.IsInBlackList(blackList, nameDentist))
                        recordset.Add(line[0].ToString());
                }
                txtNomeDoDentista.AutoCompleteCustomSource = recordset;
                
            }
        }

        /// <summary>
        /// A new patient hides the patient list and the cancel button. An existing patient only
        /// disables the list, so no other patient can be picked during the edit, and it shows
        /// Cancelar.
        /// </summary>
        private void modoEditar(bool ehNovo = false)
        {
            this.estouEditando = true;

            if (ehNovo)
            {
                this.pnlRight.Visible = false;
                this.txtCodigo.Enabled = true;
                this.btnCancelar.Visible = false;
            }
            else
            {
                this.pnlRight.Enabled = false;
                this.txtCodigo.Enabled = true;
                this.btnCancelar.Visible = true;
            }

            this.txtNome.Enabled = true;
            this.txtDataDeNascimento.Enabled = true;
            this.txtNomeDoDentista.Enabled = true;
            this.btnEditarSalvar.Text = Resources.Rotulos.Salvar;
            this.txtNome.Focus();

            // An existing photo stays as it is; only a patient without one gets the editable
            // placeholder.
            if (paciente.Foto.Imagem == null)
            {
                this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
            }
        }

        /// <summary>
        /// Clears any picked but unsaved photo path and refills the fields from paciente, so text
        /// that was typed but never written to paciente is lost.
        /// </summary>
        private void modoExibir()
        {
            this.estouEditando = false;
            this.pnlRight.Visible = true;
            this.pnlRight.Enabled = true;
            this.txtCodigo.Enabled = false;
            this.txtNome.Enabled = false;
            this.txtDataDeNascimento.Enabled = false;
            this.txtNomeDoDentista.Enabled = false;

            this.btnEditarSalvar.Text = Resources.Rotulos.Editar;
            this.btnEditarSalvar.Focus();
            this.btnCancelar.Visible = false;
            this.caminhoFotoPaciente = "";

            this.preencheForm();
        }

        private void preencheForm()
        {
            // A missing photo shows fotoUsuario in edit mode and default_user in display mode.
            if (paciente.Foto.Imagem == null)
            {
                if (estouEditando)
                {
                    this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
                }
                else
                {
                    this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.default_user;
                }
            }
            else
            {
                this.picFotoDoPaciente.Image = this.paciente.Foto.Imagem;
            }

            if (paciente.Codigo != string.Empty)
            {
                this.txtCodigo.Text = paciente.Codigo.ToString();
            }
            else
            {
                this.txtCodigo.Text = "";
            }

            this.txtNome.Text = paciente.Nome;

            if (paciente.DataDeNascimento != "")
            {
                string data = DataFormat.formataData(paciente.DataDeNascimento);
                this.txtDataDeNascimento.Text = DataFormat.formataData(data);
            }
            else
            {
                this.txtDataDeNascimento.Text = "";
            }

            if (paciente.DataDeNascimento != "")
            {
                this.lblIdade.Text = DataFormat.exibeIdade(paciente.DataDeNascimento);
            }
            else
            {
                this.lblIdade.Text = "";
            }

            this.txtNomeDoDentista.Text = paciente.NomeDoDentista;
        }

        private void limpaForm()
        {
            this.txtCodigo.Text = "";
            this.txtNome.Text = "";
            this.txtDataDeNascimento.Text = "";
            this.txtNomeDoDentista.Text = "";
            this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
            this.lblIdade.Text = "";
        }

        /// <summary>
        /// Fields are checked in order: code, name, birth date, dentist. On the first failure it
        /// shows a message, focuses that field and returns without saving. Fields accepted before
        /// the failure have already been written to paciente.
        /// </summary>
        private void processaForm()
        {
            // An invalid or empty code does not stop the save; paciente just keeps its previous
            // code.
            if (DataFormat.validaCodigo(this.txtCodigo.Text))
            {
                if (this.txtCodigo.Text != "")
                {
                    paciente.Codigo = DataFormat.FormataNomeDeArquivo(this.txtCodigo.Text);
                }
            }

            if (DataFormat.validaNome(this.txtNome.Text))
            {
                paciente.Nome = this.txtNome.Text.Trim();
            }
            else
            {
                MessageBox.Show(Resources.Mensagens.NomeInvalido);
                this.txtNome.Focus();
                return;
            }

            if (DataFormat.validaData(this.txtDataDeNascimento.Text))
            {
                paciente.DataDeNascimento = DataFormat.formataData(this.txtDataDeNascimento.Text);
                this.lblIdade.Text = DataFormat.exibeIdade(paciente.DataDeNascimento);
            }
            else
            {
                MessageBox.Show(Resources.Mensagens.DataFormatoIncorreto);
                this.txtDataDeNascimento.Focus();
                return;
            }

            if (DataFormat.validaNome(this.txtNomeDoDentista.Text))
            {
                paciente.NomeDoDentista = this.txtNomeDoDentista.Text.Trim();
            }
            else
            {
                MessageBox.Show(Resources.Mensagens.NomeDentistaInvalido);
                this.txtNomeDoDentista.Focus();
                return;
            }

            //Foto do Paciente
            if (caminhoFotoPaciente != "")
            {
                paciente.Foto.carregaNova(caminhoFotoPaciente);
                this.caminhoFotoPaciente = "";
            }
            else if (this.picFotoDoPaciente.Image == fotoApagada)
            {
                paciente.Foto.limpa();
            }

            // Only InvalidOperationException is caught: its message is shown, focus goes to the
            // code, and the control stays in edit mode.
            try
            {
               paciente.salvar();
            }
            catch (System.InvalidOperationException ex)
            {
                MessageBox.Show(ex.Message);
                this.txtCodigo.Focus();
                return;
            }
            
            // Reloads the saved record by Id and raises evtPacienteCriado. The control does not
            // leave edit mode here.
            paciente.carregar(paciente.Id);
            evtPacienteCriado(this, new EventArgs());
        }

        private void novoCodigoDoPaciente()
        {
        }

        private void picFotoDoPaciente_DoubleClick(object sender, EventArgs e)
        {
            if (estouEditando)
            {
                //Aqui começo a carregar a foto
                carregaNovaFoto();
            }
        }

        /// <summary>
        /// A chosen file is read by dataManager and scaled to 400 by 400 for display, and its path
        /// is kept until save. On cancel the box shows fotoUsuario, but caminhoFotoPaciente keeps
        /// any earlier pick.
        /// </summary>
        private void carregaNovaFoto()
        {
            OpenFileDialog meuOpenFileDialog = new OpenFileDialog();

            meuOpenFileDialog.Filter =
                "arquivos de imagem (*.jpg)|*.jpg|Todos os arquivos (*.*)|*.*";
            meuOpenFileDialog.Title = "Selecione uma imagem para o paciente";

            if (meuOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                caminhoFotoPaciente = meuOpenFileDialog.FileName;
                picFotoDoPaciente.Image = BasicImageTools.FixedSize(dataManager.LerImagem(caminhoFotoPaciente), 400, 400, true);
                picFotoDoPaciente.Refresh();
            }
            else
            {
                picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
            }
        }

        /// <summary>
        /// Shows the stored photo, or the edit placeholder when there is none.
        /// </summary>
        private void exibeFoto()
        {
            if (paciente.Foto.Imagem != null)
            {
                this.picFotoDoPaciente.Image = paciente.Foto.Imagem;
            }
            else
            {
                this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.fotoUsuario;
            }
        }
        
        /// <summary>
        /// One button does two jobs: in display mode it enters edit mode, and in edit mode it
        /// saves. New patients save without asking. For existing patients, answering No goes back
        /// to display mode and drops the edits.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (estouEditando)
            {
                if (paciente.EhNovo)
                {
                    processaForm();
                }
                else
                {
                    if (MessageBox.Show(
                        Resources.Mensagens.RealmenteDesejaSalvar,
                        Resources.Mensagens.SalvarAlteracoes,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        processaForm();
                    }
                    else
                    {
                        modoExibir();
                    }
                }
            }
            else
            {
                modoEditar();
            }
        }

        /// <summary>
        /// Each item carries the patient's name and Id. The entry matching the current patient's Id
        /// is selected; if several share that Id, the last one ends up selected.
        /// </summary>
        private void preencheListaPacientes()
        {
            lstPacientesSelecionados.Items.Clear();

            //Preenche e destaca o item selecionado
            foreach (Paciente pacTemp in Workflow.pacientes)
            {
                lstPacientesSelecionados.Items.Add
                    (new Workflow.itemLstPacientes(pacTemp.Nome, pacTemp.Id));

                if (pacTemp.Id == Workflow.PacienteAtual.Id)
                {
                    lstPacientesSelecionados.SelectedIndex =
                        lstPacientesSelecionados.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Workflow's current patient is changed first so paciente and the refilled fields match
        /// it, then evtPacienteSelecionado is raised.
        /// </summary>
        private void selecionarPaciente(Workflow.itemLstPacientes ps)
        {
            Workflow.setPacienteAtual(ps.Id);
            this.paciente = Workflow.PacienteAtual;
            preencheForm();

            if (estouEditando == false)
            {
                if (paciente.Foto.Imagem == null)
                {
                    this.picFotoDoPaciente.Image = DICOMPrintStudio.DICOMPSResources.default_user;
                }
            }

            evtPacienteSelecionado(this, new EventArgs());
        }

        private void lstPacientesSelecionados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on every item being a Workflow.itemLstPacientes, which is all that
            // preencheListaPacientes adds.
            selecionarPaciente((Workflow.itemLstPacientes)lstPacientesSelecionados.SelectedItem);
        }

        /// <summary>
        /// Delete shows the fotoApagada instance and drops any picked path, so processaForm takes
        /// its clear-photo branch on save.
        /// </summary>
        private void picFotoDoPaciente_KeyDown(object sender, KeyEventArgs e)
        {
            if (estouEditando)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    this.picFotoDoPaciente.Image = fotoApagada;
                    caminhoFotoPaciente = "";
                }
            }
        }

        private void picFotoDoPaciente_Click(object sender, EventArgs e)
        {

        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            modoExibir();
        }

        /// <summary>
        /// Opens the dentist selection window without blocking and passes this control to it
        /// through setCaller.
        /// </summary>
        private void btnSelectDentists_Click(object sender, EventArgs e)
        {
            DICOMPrintStudio.Forms.FormSelectDentists PainelDentistas = 
                new DICOMPrintStudio.Forms.FormSelectDentists();
            PainelDentistas.LoadXML();

            PainelDentistas.setCaller(this);
            PainelDentistas.Show();
        }

        #endregion

        #region propriedades

        public event EventHandler<EventArgs> evtPacienteCriado;
        public event EventHandler<EventArgs> evtPacienteSelecionado;

        /// <summary>
        /// Always sets the save button to Salvar; modoEditar and modoExibir set it again to match
        /// the mode.
        /// </summary>
        public void TraduzirForm()
        {
            lblNome.Text = Resources.Rotulos.NomeCompleto;
            lblIdPaciente.Text = Resources.Rotulos.Codigo;
            lblDataDeNascimento.Text = Resources.Rotulos.DataDeNascimento;
            lblNomeDoDentista.Text = Resources.Rotulos.Dentista;
            btnCancelar.Text = Resources.Rotulos.CancelarEdicao;
            btnEditarSalvar.Text = Resources.Rotulos.Salvar;
            btnSelectDentists.Text = Resources.Rotulos.RemoverDentistas;
        }

        public string TextModo
        {
            get
            {
                return textModo;
            }

            set
            {
                textModo = value;
            }
        }

        public string TextEtapa
        {
            get
            {
                return textEtapa;
            }

            set
            {
                textEtapa = value;
            }
        }

        private string textModo;
        private string textEtapa;
        private Image thumbnail;

        public Image Thumbnail
        {
            get
            {
                return thumbnail;
            }

            set
            {
                thumbnail = value;
            }
        }

        #endregion

        /// <summary>
        /// Reloads the black list through LoadXML and rebuilds the autocomplete suggestions by
        /// calling obtemListaDeDentistas.
        /// </summary>
        public void refreshBlackList(List<string> blackList_)
        {
            obtemListaDeDentistas();
        }
    }
}
