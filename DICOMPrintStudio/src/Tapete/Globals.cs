/*
 * Static state shared across the layout screens: the chosen layout with its orientation, type and
 * file, the patients added to it, and a count of selected patients. Nothing here resets itself.
 */
using System.Collections.Generic;
using DICOMPrintStudio;

namespace DICOMPrintStudio.Tapete
{
    static class Globals
    {
        public enum directionArrows { up, left, right, down };
        public static int selectedPatientCount = 0;
        public static string layoutOrientation;
        public static string layoutType;
        public static string layoutFile;
        public static Layout selectedLayout;
        /// <summary>
        /// Patients added to current Layout
        /// </summary>
        public static List<Paciente> listSelectedPatients = new List<Paciente>();

    }
}
