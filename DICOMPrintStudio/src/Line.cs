/*
 * A Panel used as a straight line that is LineWidthOrHeight thick. Setting Orientation sizes the
 * thin side, and each later change moves the panel's length onto the other axis.
 */
using System;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    public class Line : Panel
    {
        private int _lineWidthOrHeight = 10;
        private LineOrientation _orientation;
        private bool _init;

        public int LineWidthOrHeight
        {
            get { return _lineWidthOrHeight; }
            // Values below 1 become 1. The panel is resized only when Orientation is next set.
            set { _lineWidthOrHeight = Math.Max(value, 1); }
        }

        public LineOrientation Orientation
        {
            get { return _orientation; }
            set
            {
                // This must run before _orientation changes, because ApplyOrientation reads the
                // old value through the getter.
                ApplyOrientation(value);
                _orientation = value;
                _init = true;
            }
        }

        private void ApplyOrientation(LineOrientation value)
        {
            if (value == LineOrientation.Horizontal && Orientation == LineOrientation.Vertical && _init)
            {
                Width = Height;
                Height = LineWidthOrHeight;
            }

            if (value == LineOrientation.Vertical && Orientation == LineOrientation.Horizontal && _init)
            {
                Height = Width;
                Width = LineWidthOrHeight;
            }

            if (!_init)
            {
                if (value == LineOrientation.Horizontal)
                {
                    Height = LineWidthOrHeight;
                }
                if (value == LineOrientation.Vertical)
                {
                    Width = LineWidthOrHeight;
                }
            }
        }
    }
}
