using DICOMPrintStudio.Resources;
using System;
using System.Windows.Forms;

namespace DICOMPrintStudio.Forms
{
    /// <summary>
    /// The state of a DICOM print: DicomPrint sets progress and asks, through the window's
    /// thread, for it to be shown. Cancel asks the print steps to stop; Log opens the tools'
    /// output.
    /// </summary>
    public class FormPrintStatus : Form
    {
        public int progress = 0;
        private DicomPrint dicomPrint;
        private FormDCMLog frmDCMLog;
        private ProgressBar pbProgresso = new ProgressBar();
        private Label lblEstado = new Label();
        private Button btnCancelar = new Button();
        private Button btnLog = new Button();

        public FormPrintStatus(DicomPrint dicomPrint)
        {
            this.dicomPrint = dicomPrint;
            frmDCMLog = new FormDCMLog(dicomPrint);
            this.Text = Rotulos.DICOM + " - " + Rotulos.Impressao;
            this.Width = 420;
            this.Height = 170;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            lblEstado.SetBounds(12, 12, 380, 20);
            lblEstado.Text = Rotulos.Impressao;
            pbProgresso.SetBounds(12, 38, 380, 24);
            btnLog.SetBounds(12, 76, 120, 28);
            btnLog.Text = "Log";
            btnLog.Click += (s, e) => frmDCMLog.Show(this);
            btnCancelar.SetBounds(272, 76, 120, 28);
            btnCancelar.Text = Rotulos.Cancelar;
            btnCancelar.Click += (s, e) => dicomPrint.CancelPrint = true;
            this.Controls.AddRange(new Control[] { lblEstado, pbProgresso, btnLog, btnCancelar });
            // The print thread still reports to this window, so closing it only hides it.
            this.FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    this.Hide();
                }
            };
        }

        /// <summary>
        /// Shows the progress of the print, its end, or its failure.
        /// </summary>
        public void NotifyDicomPrintStatus()
        {
            pbProgresso.Value = Math.Max(0, Math.Min(100, progress));
            if (dicomPrint.echoResult == "nok")
            {
                lblEstado.Text = "Falha de impressão";
                btnCancelar.Enabled = false;
            }
            else if (progress >= 100)
            {
                lblEstado.Text = Mensagens.ImpressaoConcluida;
                btnCancelar.Enabled = false;
            }
            else
            {
                lblEstado.Text = Rotulos.Impressao + " " + progress + "%";
            }
            MakeVisible();
        }

        public void MakeVisible()
        {
            if (!this.Visible)
                this.Show();
            this.BringToFront();
        }
    }
}
