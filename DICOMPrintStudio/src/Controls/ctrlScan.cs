/*
 * User control whose constructor only runs the designer-built layout of two buttons and a panel.
 */
using DICOMPrintStudio.Resources;
using System.Windows.Forms;

namespace DICOMPrintStudio.Controls
{
    public partial class ctrlScan : UserControl
    {
        public ctrlScan()
        {
            InitializeComponent();
        }
    }
}
