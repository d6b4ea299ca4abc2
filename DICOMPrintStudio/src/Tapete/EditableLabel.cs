using System;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    /// <summary>
    /// A text note on the film. Its place is kept as fractions of the film, and its width as the
    /// fraction of the film width that the text takes at fontSize, so it prints at any size.
    /// </summary>
    public class EditableLabel : Label
    {
        public bool selected = false;
        public Point offset;
        public float percentLeft;
        public float percentTop;
        public float percentWidth;
        public float fontSize = Tapete.EditableLabelController.fontSize;
        public String fontFamily = Tapete.EditableLabelController.fontFamily;

        public EditableLabel()
        {
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (selected)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, this.ClientRectangle);
            }
        }
    }
}
