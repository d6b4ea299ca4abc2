/*
 * Parses command-line flags and key=value overrides for the source, the destinations and the zip
 * limit, builds one backup object, then runs the zip and/or directory backup steps that the flags
 * request.
 */
using System;

namespace DICOMPSBackupCli
{
    class Program
    {
        private const string DICOMPSInstallDIrectory = "C:\\DICOMPS\\";
        

        static void Main(string[] args)
        {
            BackupControl.Backup backup = null;
            string WORKING_SRCD = DICOMPSInstallDIrectory;
            string WORKING_DSTD = "C:\\DICOMPSBACKUP\\DIR\\";
            string WORKING_DSTZ = "C:\\DICOMPSBACKUP\\ZIP\\";

            int MAXZIP = 5; // 5zip 
            bool zip = false;
            bool dir = false;

            foreach (String s in args)
            {
                if (s == "-zip") zip = true;
                if (s == "-dir") dir = true;
                // Split('=')[1] keeps only the text between the first and second '=', so src=a=b
                // yields a.
                if (s.StartsWith("src=")) WORKING_SRCD = s.Split('=')[1];
                if (s.StartsWith("ddst=")) WORKING_DSTD = s.Split('=')[1];
                if (s.StartsWith("zdst=")) WORKING_DSTZ = s.Split('=')[1];
                // A non-numeric maxzip value makes TryParse set MAXZIP to 0 rather than keep the
                // default 5.
                if (s.StartsWith("maxzip=")) int.TryParse(s.Split('=')[1], out MAXZIP);
            }

            Console.WriteLine("Starting backup:");
            backup = new BackupControl.Backup(WORKING_SRCD, WORKING_DSTD, WORKING_DSTZ, null, MAXZIP);
            // With both flags the zip step runs first; with neither, nothing runs after
            // construction.
            if (zip)
            {
                Console.WriteLine("Creating zip");
                backup.createZip(null, null);
            }
            if (dir)
            {
                Console.WriteLine("Directory backup ...");
                backup.DoBackup(false);
            }
            Console.WriteLine("Finished DICOMPS Backup " + WORKING_DSTZ);
        }



    }
}
