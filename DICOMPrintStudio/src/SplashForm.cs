/*
 * A borderless, dark window, 420 by 160 pixels and left out of the taskbar, whose only content is
 * one white label filling it with the program title from Rotulos in a 20-point sans-serif font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    /// <summary>
    /// The window shown while the settings load.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            // The constructor sets no Location, so with Manual placement the window opens at its
            // default Location unless the caller moves it.
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.Size = new Size(420, 160);
            this.BackColor = Color.FromArgb(30, 30, 30);
            Label titulo = new Label();
            titulo.Text = Resources.Rotulos.DornezaStudio;
            titulo.ForeColor = Color.White;
            titulo.Font = new Font(FontFamily.GenericSansSerif, 20);
            titulo.TextAlign = ContentAlignment.MiddleCenter;
            titulo.Dock = DockStyle.Fill;
            this.Controls.Add(titulo);
        }
    }
}
