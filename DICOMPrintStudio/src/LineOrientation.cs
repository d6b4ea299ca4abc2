/*
 * Two-value enum telling whether a line runs horizontally or vertically.
 */
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    public enum LineOrientation
    {
        Horizontal, Vertical
    }
}
