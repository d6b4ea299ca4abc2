/*
 * Builds the main window from four screens, keyed 0 to 3 in telas and stacked hidden in one panel,
 * plus a strip of mode buttons, a strip of step buttons rebuilt on each refresh, and a bottom
 * strip that opens the schedule and calibration windows. A mode or step click changes the mode and
 * step held in Workflow; iniciarTela then starts the screen whose number Workflow.InterfaceVisual
 * gives, and atualizar shows only that screen and refreshes buttons and title. Events raised by
 * the screens also move Workflow on and refresh the window. The scan events lock and unlock the
 * mode and step strips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    /// <summary>
    /// The main window: a button per mode, a button per step of the current mode, and the screen
    /// of the current step, all driven through Workflow.
    /// </summary>
    public class frmMainForm : Form
    {
        private ToolStrip tsModos = new ToolStrip();
        private ToolStrip tsEtapas = new ToolStrip();
        private ToolStrip tsConfiguracoes = new ToolStrip();
        private Panel pnlTelas = new Panel();
        private ctrlBuscarPaciente ctrlBuscarPaciente1 = new ctrlBuscarPaciente();
        private ctrlPaciente ctrlPaciente1 = new ctrlPaciente();
        private Controls.ctrlImagens ctrlImagens1 = new Controls.ctrlImagens();
        private Controls.ctrlImprimir ctrlImprimir1 = new Controls.ctrlImprimir();
        /// <summary>
        /// The screen of each visual interface number.
        /// </summary>
        private Dictionary<int, Control> telas = new Dictionary<int, Control>();

        public frmMainForm()
        {
            this.Width = 1280;
            this.Height = 900;
            this.StartPosition = FormStartPosition.CenterScreen;

            // Runs before anything below reads Workflow.Modos, ModoAtual or EtapaAtual, which the
            // mode buttons and the final atualizar need.
            Workflow.init();

            telas.Add(0, ctrlBuscarPaciente1);
            telas.Add(1, ctrlPaciente1);
            telas.Add(2, ctrlImagens1);
            telas.Add(3, ctrlImprimir1);
            // Each screen fills the panel and starts hidden; atualizar later makes only the screen
            // of the current step visible.
            foreach (Control tela in telas.Values)
            {
                tela.Dock = DockStyle.Fill;
                tela.Visible = false;
                pnlTelas.Controls.Add(tela);
            }
            pnlTelas.Dock = DockStyle.Fill;
            tsEtapas.Dock = DockStyle.Top;
            tsModos.Dock = DockStyle.Top;
            tsConfiguracoes.Dock = DockStyle.Bottom;
            tsConfiguracoes.Items.Add(Resources.Rotulos.ProgramarAgendamento, null, btnAgendamento_Click);
            tsConfiguracoes.Items.Add(Resources.Rotulos.DICOM + " " + Resources.Rotulos.Gamma, null, btnCalibracao_Click);
            // WinForms docks the last-added control first, so tsModos takes the very top, tsEtapas
            // sits under it, tsConfiguracoes takes the bottom and pnlTelas, added first, fills
            // what is left; reordering these Adds changes the layout.
            this.Controls.Add(pnlTelas);
            this.Controls.Add(tsConfiguracoes);
            this.Controls.Add(tsEtapas);
            this.Controls.Add(tsModos);

            foreach (Modo modo in Workflow.Modos)
            {
                ToolStripButton botao = new ToolStripButton(modo.Titulo, modo.Imagem);
                // The Modo travels in Tag so btnModo_Click and atualizar can read it back by cast;
                // every item in tsModos must carry one or the cast in atualizar fails.
                botao.Tag = modo;
                botao.Click += btnModo_Click;
                tsModos.Items.Add(botao);
            }

            ctrlBuscarPaciente1.evtPacientesSelecionados += ctrlBuscarPaciente1_evtPacientesSelecionados;
            ctrlPaciente1.evtPacienteCriado += ctrlPaciente1_evtPacienteCriado;
            ctrlPaciente1.evtPacienteSelecionado += ctrlPaciente1_evtPacienteSelecionado;
            // The same handler serves both screens; it only refreshes the window title.
            ctrlImagens1.evtPacienteSelecionado += ctrlPaciente1_evtPacienteSelecionado;
            ctrlImagens1.evtScanStart += ctrlImagens1_evtScanStart;
            ctrlImagens1.evtScanStop += ctrlImagens1_evtScanStop;

            // Workflow starts in the new patient mode.
            ctrlPaciente1.init(true);
            // No iniciarTela here, so at startup only ctrlPaciente1 has been initialised.
            atualizar();
        }

        /// <summary>
        /// Shows the current step's screen, rebuilds the step buttons and the title.
        /// </summary>
        private void atualizar()
        {
            if (telas.ContainsKey(Workflow.Hide))
                telas[Workflow.Hide].Visible = false;
            // For example, InterfaceVisual 2 shows ctrlImagens1 and hides the other three; a
            // number with no key in telas leaves all four hidden.
            foreach (KeyValuePair<int, Control> tela in telas)
                tela.Value.Visible = tela.Key == Workflow.InterfaceVisual;

            foreach (ToolStripItem item in tsModos.Items)
            {
                Modo modo = (Modo)item.Tag;
                // The patient modes open only with patients loaded.
                item.Enabled = modo.Id < 2 || (Workflow.pacientes.Count > 0 && !Workflow.pacientes[0].EhNovo
                    && (modo.Id == 2) == (Workflow.pacientes.Count == 1));
                ((ToolStripButton)item).Checked = modo.Id == Workflow.ModoAtual.Id;
            }

            // Step buttons are thrown away and rebuilt on every call so their checks and Tags
            // follow ModoAtual; a step whose InterfaceVisual has no screen stays disabled.
            tsEtapas.Items.Clear();
            foreach (Etapa etapa in Workflow.ModoAtual.Etapas)
            {
                ToolStripButton botao = new ToolStripButton(etapa.Titulo);
                botao.Tag = etapa;
                botao.Checked = etapa.Id == Workflow.EtapaAtual.Id;
                botao.Enabled = telas.ContainsKey(etapa.InterfaceVisual);
                botao.Click += btnEtapa_Click;
                tsEtapas.Items.Add(botao);
            }
            Config.formatarBotoes(tsModos, Config.functionsLabels, true);

            this.Text = Workflow.TituloModo + " - " + Workflow.TituloEtapa;
        }

        private void btnModo_Click(object sender, EventArgs e)
        {
            Modo modo = (Modo)((ToolStripItem)sender).Tag;
            // A mode click always starts at that mode's first step; a mode with no steps would
            // throw here.
            Workflow.selecionarModo(modo.Id, modo.Etapas[0].Id);
            iniciarTela();
        }

        /// <summary>
        /// Starts the screen of the current step, then shows it.
        /// </summary>
        private void iniciarTela()
        {
            // The numbers match the keys of telas; any other number starts nothing, but atualizar
            // still runs. Case 1 passes true only in mode 1, as the startup call does.
            switch (Workflow.InterfaceVisual)
            {
                case 0:
                    ctrlBuscarPaciente1.Init();
                    break;
                case 1:
                    ctrlPaciente1.init(Workflow.ModoAtual.Id == 1);
                    break;
                case 2:
                    ctrlImagens1.Init();
                    break;
                case 3:
                    ctrlImprimir1.escolherModelo();
                    break;
            }
            atualizar();
        }

        private void btnEtapa_Click(object sender, EventArgs e)
        {
            Etapa etapa = (Etapa)((ToolStripItem)sender).Tag;
            // A step click keeps the current mode and changes only the step.
            Workflow.selecionarModo(Workflow.ModoAtual.Id, etapa.Id);
            iniciarTela();
        }

        /// <summary>
        /// The backup schedule, in a window of its own.
        /// </summary>
        private void btnAgendamento_Click(object sender, EventArgs e)
        {
            // A new window and schedule control are made on every click, so several can be open at
            // once; Show(this) makes it a non-modal window owned by the main form.
            Form janela = new Form();
            janela.Text = Resources.Rotulos.ProgramarAgendamento;
            janela.Size = new System.Drawing.Size(640, 480);
            Controls.ctrlTaskSched agendamento = new Controls.ctrlTaskSched();
            agendamento.Dock = DockStyle.Fill;
            janela.Controls.Add(agendamento);
            janela.Show(this);
        }

        private void btnCalibracao_Click(object sender, EventArgs e)
        {
            new FormDicomPrintCalibration().Show(this);
        }

        private void ctrlBuscarPaciente1_evtPacientesSelecionados(object sender, EventArgs e)
        {
            // Several patients lead to mode 3 and one to mode 2, both at step 1: two selected
            // patients give mode 3, one gives mode 2.
            Workflow.selecionarModo(Workflow.NumPacientes > 1 ? 3 : 2, 1);
            ctrlPaciente1.init(false);
            atualizar();
        }

        private void ctrlPaciente1_evtPacienteCriado(object sender, EventArgs e)
        {
            // Only from mode 1 does creating a patient move on to mode 2, step 1; in other modes
            // mode and step stay as they are.
            if (Workflow.ModoAtual.Id == 1)
            {
                Workflow.selecionarModo(2, 1);
            }
            ctrlPaciente1.init(false);
            atualizar();
        }

        private void ctrlPaciente1_evtPacienteSelecionado(object sender, EventArgs e)
        {
            this.Text = Workflow.TituloModo + " - " + Workflow.TituloEtapa;
        }

        /// <summary>
        /// Navigation is locked while the scanner works.
        /// </summary>
        private void ctrlImagens1_evtScanStart(object sender, EventArgs e)
        {
            // Disabling both strips blocks mode and step clicks, so the screen cannot change
            // during a scan; the settings strip stays usable. evtScanStop turns both back on.
            tsModos.Enabled = false;
            tsEtapas.Enabled = false;
        }

        private void ctrlImagens1_evtScanStop(object sender, EventArgs e)
        {
            tsModos.Enabled = true;
            tsEtapas.Enabled = true;
        }
    }
}
