/*
 * Main builds the path of a temporary JPEG under the common application data folder, with the
 * folder shortened to its 8.3 form, and sets an orientation flag on DicomConfig. It then calls
 * DicomConfig.InitializeProvider, then LoadXMLConfigs, and passes the path to DicomPrint.print.
 * The utilities class wraps the Win32 GetShortPathName call and adds date checks and an
 * inch-to-millimetre conversion.
 */
using System;
using System.Drawing.Printing;
using Westwind.Utilities.Configuration;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

namespace print
{
    class Program
    {
       
        static void Main(string[] args)
        {
            string _orientation = "landscape";
            if (_orientation == "landscape")
            {
                // The value keeps its leading double dash, as a command-line option would.
                DicomConfig.orientation = "--landscape";
            }
            else
            {
                DicomConfig.orientation = "--portrait";
            }

            // Only the folder is shortened; the file name is appended afterwards. If
            // GetShortPathName fails, the long folder name is kept.
            string file = utilities.ToShortPathName(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\Dorneza Studio\\Dcmprint") + "\\tempPrint.jpg";
            DicomConfig.InitializeProvider();
            DicomConfig.LoadXMLConfigs();

            DicomPrint _print = new DicomPrint();
            _print.print(file);

        }
        
       

    }
    static class utilities
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
              [MarshalAs(UnmanagedType.LPTStr)]
               string path,
              [MarshalAs(UnmanagedType.LPTStr)]
               StringBuilder shortPath,
              int shortPathLength);

        /// <summary>
        /// One inch is exactly 25.4 mm, so 8.5 in gives 215.9 mm.
        /// </summary>
        public static float inch2mm(float val) { return val * 25.4f; }
        /// <summary>
        /// Returns true when either culture parses the string. The French check runs first, and the
        /// &amp;&amp; short-circuits, so the US check runs only if the French one fails.
        /// </summary>
        public static bool IsDate(string sdate)
        {
            if (!(!ValidateDateFR(sdate)
                   && !ValidateDateUS(sdate)))
                return true;
            return false;
        }
        /// <summary>
        /// Any exception thrown by DateTime.Parse, including the one for a null string, is caught
        /// and turned into false.
        /// </summary>
        public static bool ValidateDateFR(string stringDateValue)
        {
            try
            {
                CultureInfo provider = new CultureInfo("fr-FR");
                DateTime.Parse(stringDateValue, provider);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same as the French check, but with month-first en-US rules.
        /// </summary>
        public static bool ValidateDateUS(string stringDateValue)
        {
            try
            {
                CultureInfo provider = new CultureInfo("en-US");
                DateTime.Parse(stringDateValue, provider);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static string ToShortPathName(string longName)
        {
            // The capacity of 255 is passed as the buffer length. A failed call (0) or a short path
            // longer than the buffer (the size it needs) keeps the long name.
            StringBuilder shortNameBuffer = new StringBuilder(255);
            int tamanho = utilities.GetShortPathName(longName, shortNameBuffer, shortNameBuffer.Capacity);
            if (tamanho == 0 || tamanho > shortNameBuffer.Capacity) return longName;

            return shortNameBuffer.ToString();
        }
    }
   
}
