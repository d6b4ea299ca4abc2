/*
 * Holds the printer connection and film print settings as a Westwind AppConfiguration subclass, so
 * the file provider set up in DicomConfig.InitializeProvider fills its public properties from a
 * config file section. Each underscore-prefixed property passes straight through to a private
 * field, with no validation or conversion. DicomConfig.LoadXMLConfigs copies these values into its
 * own static properties, where film size, gamma and the command lines are derived.
 */
using Westwind.Utilities.Configuration;

namespace print
{
    /// <summary>
    /// DicomConfig constructs this and calls Initialize before reading any property; until then
    /// every string is null and both integers are zero.
    /// </summary>
    internal class ConfigurationProvider : AppConfiguration
    {
        private string printerProfile;
        private string printerAETitle;
        private string serverName;
        private string port;
        private string orientation;
        private string filmSize;
        private string magnification;
        private string decimateCrop;
        private string smoothingType;
        /// <summary>
        /// Film dimensions are whole millimetres here, but DicomConfig overwrites its float copies
        /// whenever a film size string is present.
        /// </summary>
        private int filmWidthmm;
        private int filmHeightmm;
        private string mediumType;
        private string filmDestination;
        /// <summary>
        /// Copies and gamma are kept as text and are only normalized or appended to command lines
        /// later, so a non-numeric value is not rejected here.
        /// </summary>
        private string copies;
        private string gammaValue;
        private string useHG;

        public string _printerProfile
        {
            get { return printerProfile; }
            set { printerProfile = value; }
        }

        public string _printerAETitle
        {
            get { return printerAETitle; }
            set { printerAETitle = value; }
        }

        public string _serverName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string _port
        {
            get { return port; }
            set { port = value; }
        }

        public string _orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        public string _filmSize
        {
            get { return filmSize; }
            set { filmSize = value; }
        }
        public string _magnification
        {
            get { return magnification; }
            set { magnification = value; }
        }

        public string _decimateCrop
        {
            get { return decimateCrop; }
            set { decimateCrop = value; }
        }
        public string _smoothingType
        {
            get { return smoothingType; }
            set { smoothingType = value; }
        }
        public int _filmWidthmm
        {
            get { return filmWidthmm; }
            set { filmWidthmm = value; }
        }
        public int _filmHeightmm
        {
            get { return filmHeightmm; }
            set { filmHeightmm = value; }
        }
        public string _mediumType
        {
            get { return mediumType; }
            set { mediumType = value; }
        }
        public string _filmDestination
        {
            get { return filmDestination; }
            set { filmDestination = value; }
        }
        public string _copies
        {
            get { return copies; }
            set { copies = value; }
        }
        public string _gammaValue
        {
            get { return gammaValue; }
            set { gammaValue = value; }
        }

        public string _useHG
        {
            get { return useHG; }
            set { useHG = value; }
        }
    }
}
