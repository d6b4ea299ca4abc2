/*
 * Static helpers: inch to millimetre conversion, a date check that accepts text parsable under
 * French or US culture rules, and conversion of a long Windows path to its short form through
 * kernel32.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;


namespace DICOMPrintStudio
{
    static class _util
    {
        /// <summary>
        /// Returns the short path's length without the terminating null, the needed buffer size if
        /// the buffer is too small, or 0 on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
        [MarshalAs(UnmanagedType.LPTStr)] string path,
        [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
        int shortPathLength);

        public static float inch2mm(float val)
        {
            // 2 inches gives 50.8 mm.
            return val * 25.4f;
        }
        public static bool IsDate(String sdate)
        {
            // A day above 12 in first place parses only as fr-FR and a month first only as en-US;
            // text that parses under both cultures passes either way.
            if (ValidateDateFR(sdate) || ValidateDateUS(sdate))
            {
                return true;
            }
            return false;
        }
        public static bool ValidateDateFR(String stringDateValue)
        {

            try
            {

                System.Globalization.CultureInfo cultura = new System.Globalization.CultureInfo("fr-FR");

                // Any parse failure, including null or empty text, is caught and returns false.
                System.DateTime.Parse(stringDateValue, cultura);

                return true;

            }

            catch { return false; }

        }
        public static bool ValidateDateUS(String stringDateValue)
        {

            try
            {

                System.Globalization.CultureInfo cultura = new System.Globalization.CultureInfo("en-US");

                System.DateTime.Parse(stringDateValue, cultura);

                return true;

            }

            catch { return false; }

        }

        /// <summary>
        /// Buffer holds 255 characters.
        /// </summary>
        public static string ToShortPathName(string longName)
        {
            StringBuilder s = new StringBuilder(255);
            // A failed call (0) or a short path longer than the buffer keeps the long name.
            int tamanho = GetShortPathName(longName, s, s.Capacity);
            if (tamanho == 0 || tamanho > s.Capacity) return longName;
            return s.ToString();
        }
    }
}
