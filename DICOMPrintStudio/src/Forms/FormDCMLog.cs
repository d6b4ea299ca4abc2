using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DICOMPrintStudio.Forms
{
    /// <summary>
    /// The output of the DICOM tools of one print, as DicomPrint.OutputReceived hands it on,
    /// from the print's start.
    /// </summary>
    public class FormDCMLog : Form
    {
        private List<string> linhas = new List<string>();
        private ListBox lstLog = new ListBox();

        public FormDCMLog(DicomPrint dicomPrint)
        {
            this.Text = "Log";
            this.Width = 640;
            this.Height = 420;
            lstLog.Dock = DockStyle.Fill;
            lstLog.HorizontalScrollbar = true;
            this.Controls.Add(lstLog);
            dicomPrint.OutputReceived += dicomPrint_OutputReceived;
            this.Load += (s, e) => lstLog.Items.AddRange(linhas.ToArray());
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
        /// Runs on the tools' output threads.
        /// </summary>
        private void dicomPrint_OutputReceived(object sendingProcess, EventArgsForCommand e)
        {
            lock (linhas)
            {
                linhas.Add(e.OutputData);
            }
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() => lstLog.Items.Add(e.OutputData)));
            }
        }
    }
}
