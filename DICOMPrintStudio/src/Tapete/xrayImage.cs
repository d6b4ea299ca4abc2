using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio.Tapete
{
    /// <summary>
    /// A picture placed on the layout. Its size is kept in pixels and millimetres, and its size and
    /// position as fractions of the patient area or the full layout.
    /// </summary>
    public class XrayImage : PictureBox
    {

        public PictureBoxPlus thumbRef;

        public bool isPatientPhoto;

        public Image image;

        public System.Drawing.Point offset;

        public int thumbIndex;

        public float originalPercentWidth;

        public float originalPercentHeight;

        public string imageName;
        public bool patientAreaDefined;

        /// <summary>
        /// Image original size in pixel
        /// </summary>
        public float originalImgWidth;
        public float originalImgHeight;

        /// <summary>
        /// Image original size in Millimeter (conversion from original pixel size to milimiter)
        /// </summary>
        public float widthInMillimeter;
        public float heightInMillimeter;

        /// <summary>
        /// Image original Horizontal and Vertical resolution
        /// </summary>
        public float originalImgHorResolution;
        public float originalImgVertResolution;


        /// <summary>
        /// Image size in relation with patient area
        /// </summary>
        public float percentWidth;
        public float percentHeight;

        /// <summary>
        /// Image size in relation with full layout size
        /// </summary>
        public float layoutPercentWidth;
        public float layoutPercentHeight;

        /// <summary>
        /// Image postion on patient area
        /// </summary>
        public float percentLeft;
        public float percentTop;

        /// <summary>
        /// Index of the image one list of Thumbs
        /// </summary>
        public int patientIndex;

        /// <summary>
        /// Index of the image in Web Page Layout Image List
        /// </summary>
        public int LayoutIndex;
        public int LayoutImageIndex;

        /// <summary>
        /// Patient area data
        /// </summary>
        public patientArea patArea;

        /// <summary>
        /// Marks an image as selected or not
        /// </summary>
        public bool selected = false;

        /// <summary>
        /// Marks and image as Bad Positioned (outside patient area).
        /// The Remedy method is used to return the objected to inside the patient area
        /// </summary>
        public bool BadPositioned = false;
        public bool bigImage = false;
        public bool fliped = false;
        public int flipCWNumber = 0;
        public int flipCCWNumber = 0;

        /// <summary>
        /// Date of X-Ray image scan
        /// </summary>
        public String DataDeAquisicao;

        public string orientation = "";
        /// <summary>
        /// Side length in pixels of the bottom-right resize grip. The same value is used for
        /// drawing it and for hit-testing it.
        /// </summary>
        private const Int32 grab = 16;
        public float sizeFactor = 1.0f;

        public XrayImage()
        {
            // Repaints on every resize, so the grip follows the corner.
            this.ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isPatientPhoto)
            {
                // The grip is drawn only for patient photos, matching the hit test in WndProc.
                Rectangle rc = new Rectangle(this.ClientSize.Width - grab, this.ClientSize.Height - grab, grab, grab);
                ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, rc);
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base class handles the message first, so its result is replaced only inside the
            // grip square.
            base.WndProc(ref m);

            if (isPatientPhoto && m.Msg == 0x84)
            {  // Trap WM_NCHITTEST
                // WM_NCHITTEST packs screen coordinates into LParam: the low 16 bits hold X and
                // the high 16 bits hold Y, both signed, as a screen left of the main one has them
                // negative.
                var pos = this.PointToClient(new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16));
                // Reporting the bottom-right border here lets Windows resize the control when the
                // grip is dragged.
                if (pos.X >= this.ClientSize.Width - grab && pos.Y >= this.ClientSize.Height - grab)
                    m.Result = (IntPtr)17; // HTBOTTOMRIGHT
            }
        }
    }
}
