/*
 * Empty class: only a parameterless constructor, with no fields or methods.
 */
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    class XMLDataManager
    {
        public XMLDataManager()
        { }
    }
}
