/*
 * A TextBox that draws its own text so that it can sit on a transparent background. The
 * constructor turns on user painting with double buffering, and OnPaint then draws the Text in the
 * ForeColor with TextRenderer. Dispose releases the component container before the base control.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;

namespace DICOMPrintStudio.Controls
{
    public class CustomTextBox : TextBox
    {
        private System.ComponentModel.IContainer components = null;

        public CustomTextBox()
            : base()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
            this.BackColor = Color.Transparent;
        }
        // With UserPaint the native control no longer draws its text, so it is drawn here.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.TextBoxControl);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
