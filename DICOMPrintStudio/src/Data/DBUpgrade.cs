/*
 * Holds a SQLiteDataManager and a label made of "Version " followed by the executing assembly's
 * four-part version number; the constructor creates both.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

namespace DICOMPrintStudio.Data
{
    class DBUpgrade
    {
        
        SQLiteDataManager mainDB;
        string versaoDoSoftware;
        string versaoDoBD;
                        
        public DBUpgrade()
        {
            mainDB = new SQLiteDataManager();            
            versaoDoSoftware = string.Format("Version {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            
        }
    }
}
