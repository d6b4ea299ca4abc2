/*
 * Reads the print configuration and turns it into two command-line argument strings, kept in
 * comandLinePrintJob and commandLinePrintSCU. InitializeProvider must run first: it points a
 * file-based Westwind provider at a config file under the common application data folder and
 * initializes the ConfigurationProvider held in a private static field. LoadXMLConfigs then copies
 * the settings into the public static properties, converts the film size text to millimetres,
 * normalizes the gamma separator and builds both strings from that shared static state. Errors in
 * either step are shown in a message box rather than thrown.
 */
using System;
using System.Linq;
using Westwind.Utilities;
using System.Windows.Forms;
using Westwind.Utilities.Configuration;
using System.Xml.Serialization;
using System.Configuration;
using System.Net.NetworkInformation;

namespace print
{
    public static class DicomConfig
    {

        /// <summary>
        /// File-based provider telling ConfigurationProvider where to read from; null until
        /// InitializeProvider runs.
        /// </summary>
        private static ConfigurationFileConfigurationProvider<ConfigurationProvider> provider;

        private static string configPrinterName_ = "";
        private static string inputDicomFile_ = "";
        private static string aeTitle_ = "";
        private static string server_ = "";
        private static string port_ = "";
        private static string printerProfile_ = "";
        /// <summary>
        /// Film dimensions in millimetres as floats, because inch sizes convert to fractional
        /// values such as 203.2; zero until a film size is loaded.
        /// </summary>
        private static float filmWidthmm_ = 0;
        private static float filmHeightmm_ = 0;
        private static string orientation_ = "";
        private static string filmSize_ = "";
        private static string filmDestination_ = "";
        private static string layout_ = "";
        private static string copies_ = "";
        private static string mediumType_ = "";
        private static string priority_ = "";
        private static string smoothingType_ = "";
        private static string magnificationType_ = "";
        /// <summary>
        /// LoadXMLConfigs sets these from the values present at that moment, so later property
        /// changes are not reflected until the strings are rebuilt or set directly.
        /// </summary>
        private static string comandLinePrintJob_ = "";
        private static string commandLinePrintSCU_ = "";
        /// <summary>
        /// Gamma starts at "2.00" so it has a value before LoadXMLConfigs runs; afterwards it holds
        /// the configured text with commas turned into dots.
        /// </summary>
        private static string gammaValue_ = "2.00";
        private static string decimateCrop_ = "";
        /// <summary>
        /// Null until InitializeProvider runs; LoadXMLConfigs reads it without a null check, so
        /// calling that first throws inside its try block and returns false.
        /// </summary>
        private static ConfigurationProvider configProvider_;
        private static string useHG_;

        private static ConfigurationProvider configProvider
        {
            get { return configProvider_; }
            set { configProvider_ = value; }
        }


        public static string useHG
        {
            get { return useHG_; }
            set { useHG_ = value; }
        }


        public static string layout
        {
            get
            {
                return layout_;
            }
            set
            {
                layout_ = value;
            }
        }

        public static string decimateCrop
        {
            get
            {
                return decimateCrop_;
            }
            set
            {
                decimateCrop_ = value;
            }
        }

        public static string comandLinePrintJob
        {
            get
            {
                return comandLinePrintJob_;
            }
            set
            {
                comandLinePrintJob_ = value;
            }
        }

        public static string commandLinePrintSCU
        {
            get
            {
                return commandLinePrintSCU_;
            }
            set
            {
                commandLinePrintSCU_ = value;
            }
        }

        public static float filmWidthmm
        {
            get
            {
                return filmWidthmm_;
            }
            set
            {
                filmWidthmm_ = value;
            }
        }

        public static float filmHeightmm
        {
            get
            {
                return filmHeightmm_;
            }
            set
            {
                filmHeightmm_ = value;
            }
        }

        public static string gammaValue
        {
            get
            {
                return gammaValue_;
            }
            set
            {
                gammaValue_ = value;
            }
        }

        public static string copies
        {
            get {
                return copies_; 
            }
            set {
                copies_ = value;
            }
        }

        public static string filmDestination
        {
            get {
                return filmDestination_; 
            }
            set {
              filmDestination_ = value;
            }
        }
        public static string smoothingType
        {
            get {
                return smoothingType_; 
            }
            set {
                smoothingType_ = value;
            }
        }
        public static string magnificationType
        {
            get {
                return magnificationType_; 
            }
            set {
                magnificationType_ = value; 
            }
        }
        public static string orientation
        {
            get {
                return orientation_; 
            }
            set {
                orientation_ = value; 
            }
        }
        public static string filmSize
        {
            get {
                 return filmSize_; 
                }
            set {
                 filmSize_ = value; 
                }
        }
        public static string mediumType
        {
            get { return mediumType_; }
            set { mediumType_ = value; }
        }
        public static string aeTitle
        {
            get { return aeTitle_; }
            set { aeTitle_ = value;  }
        }
        public static string port
        {
            get { return port_; }
            set { port_ = value; }
        }
        public static string servername
        {
            get { return server_; }
            set { server_ = value; }
        }
        public static string printerProfile
        {
            get { return printerProfile_; }
            set { printerProfile_ = value; }
        }


        /// <summary>
        /// Builds the config file path from the common application data folder plus a fixed
        /// subfolder and file name, reads the named section into a new ConfigurationProvider, and
        /// shows any exception message instead of rethrowing, so the caller has no return value to
        /// detect failure.
        /// </summary>
        public static void InitializeProvider()
        {
            try
            {
                provider = new ConfigurationFileConfigurationProvider<ConfigurationProvider>()
                {
                    //Add application settings path and name of the configuration file.
                 ConfigurationFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\Dorneza Studio\\Dcmprint\\" + "configs\\" + "dcmPrint.config",
                    ConfigurationSection = "Geral"
                };
                // The instance is stored before Initialize runs, so if Initialize throws,
                // configProvider still refers to it rather than staying null.
                configProvider = new ConfigurationProvider();
                configProvider.Initialize(provider);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Starts from a template holding the placeholder words spoolmode and orientation, appends
        /// optional flags only for non-empty settings, then substitutes the placeholders;
        /// inputDicomFile stays in the text as written. Example with printer P, magnification
        /// CUBIC, decimateCrop CROP, filmSize 8INX10IN, orientation --landscape and no medium or
        /// destination: the result holds --nospool, --magnification CUBIC, --img-magnification
        /// CUBIC, --request-crop, --landscape, --filmsize 8INX10IN and ends with -l 1 1 -v -d.
        /// </summary>
        public static string MakePrintJobArgsLine()
        {
            string spoolchar = "--nospool";
            string strCommand = "-s -c printersCapacity --printer " + printerProfile + " inputDicomFile spoolmode --layout 1 1 "; // Entrada de arquivo e argumentos de layout não utiliza + por indentificar comando: --layout ou -l  deixa como está.

            if (magnificationType != "")
            {
                strCommand = strCommand + " --magnification " + magnificationType;
                strCommand = strCommand + " --img-magnification " + magnificationType;
            }
            if (decimateCrop != "")
            {
                
                // Only the exact uppercase values CROP and DECIMATE add a flag; any other
                // non-empty text adds nothing.
                if (decimateCrop == "CROP")
                    strCommand += " --request-crop ";
                else if (decimateCrop == "DECIMATE")
                    strCommand += " --request-decimate ";
            }
            // Placeholder word replaced after all flags are appended; if orientation is empty the
            // word stays in the command unchanged.
            strCommand += " orientation ";
            if (filmSize != "")
                strCommand = strCommand + " --filmsize " + filmSize;
            // A medium type or a destination clears the spool placeholder, so --nospool is emitted
            // only when both are empty.
            if (mediumType != "")
            {
                strCommand = strCommand + " --medium-type \"" + mediumType + "\"";//medium type has spaces
                spoolchar = "";
            }
            if (filmDestination != "")
            {
                strCommand = strCommand + " --destination " + filmDestination;
                spoolchar = "";
            }
            if (smoothingType != "")
                strCommand = strCommand + " --smoothing " + smoothingType;

             strCommand+=" -l 1 1 -v -d";//image box pile
            // Substituted here, after the medium and destination checks have settled spoolchar.
            strCommand= strCommand.Replace("spoolmode", spoolchar);
       
            if (orientation != "")
                strCommand = strCommand.Replace("orientation", orientation);

            return strCommand;
        }

        /// <summary>
        /// Builds the second command from the quoted pattern SP_*.dcm under the application data
        /// folder, with the folder passed through utilities.ToShortPathName, the printer profile,
        /// copies only when set, and --monochrome1 added in every case.
        /// </summary>
        private static string MakePrintArgsLine()
        {
            string outputPath = utilities.ToShortPathName(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\Dorneza Studio\\Dcmprint");

            string strCommand = "-v \"" + outputPath + "\\SP_*.dcm\" +d -c printersCapacity +p --printer " + printerProfile + " --print ";
            if (copies != "")
                strCommand = strCommand + " --copies " + copies;

            strCommand += " --monochrome1";

            return strCommand;
        }
        
        /// <summary>
        /// Returns false after showing the message when any step throws, such as a missing provider
        /// or an unparsable film size; settings copied before the failure stay assigned and both
        /// command lines keep their earlier values.
        /// </summary>
        public static bool LoadXMLConfigs()
        {
            try
            {
                 // Printer Options -----
                 printerProfile = configProvider._printerProfile;
                 aeTitle = configProvider._printerAETitle;
                 servername = configProvider._serverName;
                 port = configProvider._port;
                 // Dicom Print Profile -----
                 orientation = "--landscape"; //Fixo na leitura, portrait vai trocar o layout.
                 filmSize = configProvider._filmSize;
                 magnificationType = configProvider._magnification;
                 decimateCrop = configProvider._decimateCrop;
                 smoothingType = configProvider._smoothingType;
                 // These integer values are overwritten below whenever filmSize is non-empty.
                 filmWidthmm = configProvider._filmWidthmm;
                 filmHeightmm = configProvider._filmHeightmm;
                 mediumType = configProvider._mediumType;
                 filmDestination = configProvider._filmDestination;
                 copies = configProvider._copies;
                 // Dorneza Studio Integration -----
                gammaValue = configProvider._gammaValue;
                 useHG =  configProvider._useHG;

                if (filmSize != "")
                {
                    string num = filmSize;
                    string[] xSize = new string[2];

                    // The unit is removed and the rest split on an uppercase X; CM values are
                    // multiplied by 10, so 24X30CM gives 240 by 300 mm.
                    if (num.Contains("CM"))
                    {
                        num = num.Replace("CM", "");
                        xSize = num.Split('X');
                        // Commas become dots and the text is parsed with the English culture, so
                        // 35,5 and 35.5 both read as 35.5 whatever the machine locale.
                        filmWidthmm = float.Parse(xSize[0].Replace(',', '.'),
                            System.Globalization.CultureInfo.GetCultureInfo("en")) * 10;
                        filmHeightmm = float.Parse(xSize[1].Replace(',', '.'),
                            System.Globalization.CultureInfo.GetCultureInfo("en")) * 10;
                    }
                    else
                    {
                        // Anything without CM is treated as inches: every IN is removed and each
                        // part multiplied by 25.4, so 8INX10IN becomes 8X10 and gives 203.2 by 254
                        // mm. Fewer than two parts after splitting makes xSize[1] throw, which
                        // ends in the catch.
                        num = num.Replace("IN", "");
                        xSize = num.Split('X');
                        filmWidthmm = float.Parse(xSize[0].Replace(',', '.'),
                            System.Globalization.CultureInfo.GetCultureInfo("en")) * 25.4F;
                        filmHeightmm = float.Parse(xSize[1].Replace(',', '.'),
                            System.Globalization.CultureInfo.GetCultureInfo("en")) * 25.4F;
                    }
                }


                // Only the separator changes; the value is not parsed or range-checked here.
                if (gammaValue != "")
                    gammaValue = gammaValue.Replace(',', '.'); //erro terminador pentium system com virgula en-US

                // Built last so both strings use the values copied above, including the fixed
                // landscape orientation.
                comandLinePrintJob = MakePrintJobArgsLine();
                commandLinePrintSCU = MakePrintArgsLine();
            }
           
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }
    }
}
