/*
 * Plain data holder for one patient on the layout screen: name, dentist, birthday and scan date as
 * strings, the patient area, and lists of thumbnail controls and image strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DICOMPrintStudio.Tapete
{
    public class Patient
    {
        public bool thummbLoaded;
        public bool patientAreaDefined;
        public patientArea PatientArea;
        public string Name;
        public string Dentist;
        public string birthday;
        public string scanDate;
        public List<PictureBoxPlus> thbImgList = new List<PictureBoxPlus>();
        public List<string> imagelist = new List<string>();
    }
}
