/*
 * Licenses the application in two ways that share the static fields of License. The activation
 * check encrypts a disk-derived request code with the serial number and compares a hash of the
 * result with the first line of an activation text file. The trial check compares an encrypted
 * install date and last-run date kept in a hidden per-user XML file. EncryptData supplies the
 * TripleDES encryption for that comparison and for the stored dates and serial. BuildKey and
 * TryReadKey form a separate pair that packs one byte into a 26-character product key and reads it
 * back, while the hardware probes query WMI and return an empty string when they fail.
 */
using DICOMPrintStudio.Resources;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Management;
using System.Linq;

namespace DICOMPrintStudio
{
    /// <summary>
    /// Symmetric string encryption with TripleDES; Encrypt and Decrypt must be given the same key
    /// and useHashing flag, or decryption throws or yields other text.
    /// </summary>
    public static class EncryptData
    {
        /// <summary>
        /// Returns the Base64 of the TripleDES-ECB ciphertext of the UTF-8 bytes of toEncrypt; with
        /// ECB, equal input and key always give equal output, which Validate needs to compare
        /// against a stored value.
        /// </summary>
        public static string Encrypt(string toEncrypt, bool useHashing, String key)
        {
            byte[] keyArray;
            byte[] toEncryptArray = System.Text.Encoding.UTF8.GetBytes(toEncrypt);

            // MD5 turns any key string into exactly 16 bytes, a length TripleDES accepts as a
            // two-key key.
            if (useHashing)
            {
                System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();

            }
            else
            {
                // Without hashing, the raw UTF-8 key bytes must already have a length TripleDES
                // accepts (16 or 24 bytes), otherwise assigning Key throws.
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);
            }

            System.Security.Cryptography.TripleDESCryptoServiceProvider tdes =
                new System.Security.Cryptography.TripleDESCryptoServiceProvider()
                {
                    Key = keyArray,
                    Mode = System.Security.Cryptography.CipherMode.ECB,
                    Padding = System.Security.Cryptography.PaddingMode.PKCS7
                };

            // PKCS7 padding rounds the output up to the next multiple of 8 bytes and adds a full
            // block when the input is already aligned; for example 10 input bytes give 16 cipher
            // bytes and 24 Base64 characters.
            byte[] cTransform = tdes.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();

            return Convert.ToBase64String(cTransform, 0, cTransform.Length);
        }

        /// <summary>
        /// Reverses Encrypt: Base64 decode, derive the same key, decrypt and read the bytes as
        /// UTF-8; malformed Base64 or a wrong key throws, which GetLastRun catches but
        /// checkTrialDate does not.
        /// </summary>
        public static string Decrypt(string cipherString, bool useHashing, String key)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            if (useHashing)
            {

                System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = System.Text.Encoding.UTF8.GetBytes(key);

            System.Security.Cryptography.TripleDESCryptoServiceProvider tdes = new System.Security.Cryptography.TripleDESCryptoServiceProvider()
            {
                Key = keyArray,
                Mode = System.Security.Cryptography.CipherMode.ECB,
                Padding = System.Security.Cryptography.PaddingMode.PKCS7
            };

            // The padding is checked and stripped here, so a key mismatch usually surfaces as a
            // CryptographicException rather than as garbled text.
            byte[] cTransform = tdes.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return System.Text.Encoding.UTF8.GetString(cTransform);
        }
    }

    /// <summary>
    /// Static license state and helpers; the methods pass values through the static fields, so the
    /// order of calls decides what Validate and WriteInfoFile see.
    /// </summary>
    static class License
    {
        /// <summary>
        /// Length of the trial in days, added to the install date in checkTrialDate.
        /// </summary>
        public const int trialDaysNum = 5;
        /// <summary>
        /// Alphabet of 32 symbols, one per 5-bit value 0..31, used to spell and parse product keys;
        /// it leaves out I, O, S and V.
        /// </summary>
        private const string KeyChars = "ABCDEFGHJKLMNPQRTUWXYZ0123456789";
        /// <summary>
        /// Minimum sum of the 16 GUID bytes that BuildKey accepts.
        /// </summary>
        private const int MinSum = 2000;
        /// <summary>
        /// Keeps the low 20 bits of each 32-bit word, so the top byte that carries hidden data
        /// never takes part in the sum test.
        /// </summary>
        private const int Mask = 0x000FFFFF;

        /// <summary>
        /// Set by CheckLicense or ReadSerial and used as the encryption key in Validate and
        /// GenerateActivationCode.
        /// </summary>
        public static string serialNumber = "";
        /// <summary>
        /// Holds the expected activation value; Validate empties it when the check fails.
        /// </summary>
        public static string activationCode = "";
        private static string fileName = "";
        private static string machineID = "";
        public static string requestCode = "";
        public static string installDate = "";
        private static string cpuInfo = "";
        private static string volumeSerial = "";
        private static string macAddress = "";
        /// <summary>
        /// Whole days from today to the trial end, set by checkTrialDate; zero on the last trial
        /// day and negative after it.
        /// </summary>
        public static int daysRemaining = 0;

        /// <summary>
        /// Returned as int by checkTrialDate; trapped covers both a missing last-run record and a
        /// clock set earlier than the last run.
        /// </summary>
        public enum trialDateStates : int
        {
            ontrial = 0,
            expired = 1,
            trapped = 2
        }

        /// <summary>
        /// Builds the request code from the C: volume serial, assigns the serial number, reads the
        /// first line of activation.txt from the all-users application data folder and hands them
        /// to Validate; a missing file or a failed match shows a message containing the request
        /// code and returns false.
        /// </summary>
        public static bool CheckLicense()
        {
            // Validate reads requestCode and serialNumber, so both must be set before it runs.
            requestCode = GetLogicalDiskHD();
            serialNumber = "SERIAL_PLACEHOLDER";
            StreamReader sr = null;
            String xmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio";
            if (File.Exists(xmlPath + "//activation.txt"))
            {
                sr = new StreamReader(xmlPath + "//activation.txt");
            }
            else
            {
                MessageBox.Show(Mensagens.NaoFoiEncontradoArquivoActivation + xmlPath + Mensagens.LicencaIncorretaFavorGerar + GetLogicalDiskHD());
                return false;
            }

            // Only the first line is used; an empty file gives null, which then fails the
            // comparison in Validate.
            activationCode = sr.ReadLine();
            sr.Close();

            if (Validate())
            {
                return true;
            }
            else
            {
                MessageBox.Show(Mensagens.LicencaIncorretaFavorGerar + GetLogicalDiskHD());
                return false;
            }
        }

        /// <summary>
        /// Stores today's date, encrypted, in the lastdt element so checkTrialDate can notice a
        /// clock moved backwards; any failure shows an error and returns false.
        /// </summary>
        public static bool saveLastRun()
        {
            DateTime now = DateTime.Today;
            try
            {
                string path = GetInfoFilePath();
                // DateTime.Today has a zero time part, so the stored value compares by day only.
                updateXML("lastdt", path, EncryptData.Encrypt(now.ToString(), true, "INFO_KEY_PLACEHOLDER"));
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(Mensagens.ErroDuranteValidacao);
                return false;
            }
        }

        /// <summary>
        /// Returns the decrypted lastdt of the first Infos element whose lastdt is not empty, or an
        /// empty string when none exists or loading, lookup or decryption throws; checkTrialDate
        /// treats that empty result as trapped.
        /// </summary>
        public static string GetLastRun()
        {
            try
            {
                string filename = GetInfoFilePath();
                XmlDocument xml = new XmlDocument();
                xml.Load(filename);
                XmlNodeList elementos = xml.GetElementsByTagName("Infos"); ;
                // A missing lastdt element makes the indexer return null, so InnerText throws and
                // control lands in the catch below.
                for (int i = 0; i < elementos.Count; i++)
                {
                    string date = elementos[i]["lastdt"].InnerText;
                    if (date != "")
                    {
                        return EncryptData.Decrypt(date, true, "INFO_KEY_PLACEHOLDER");
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Mensagens.ErroDuranteValidacao);
                return "";
            }

            return "";
        }

        /// <summary>
        /// Turns the machine identification into a request code; an empty identification or any
        /// exception gives an empty string.
        /// </summary>
        public static string GenerateRequesteCode()
        {
            try
            {
                machineID = GetMachineIdentification();
                if (machineID == "") return "";
                // The string hash is reinterpreted as unsigned and printed in decimal, so a hash
                // of -1 becomes 4294967295 instead of a negative number.
                return unchecked((uint)machineID.GetHashCode()).ToString();
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Produces the same encrypted value that Validate hashes, so serialNumber must be set
        /// first.
        /// </summary>
        public static string GenerateActivationCode(string requestCode)
        {
            return EncryptData.Encrypt(requestCode, true, serialNumber);
        }

        /// <summary>
        /// Picks one hardware identifier in priority order: processor ID, then the C: volume
        /// serial, then the first MAC address; later probes run only when earlier ones return
        /// empty, and an empty result means all three failed.
        /// </summary>
        public static string GetMachineIdentification()
        {
            cpuInfo = ""; string hdInfo = ""; macAddress = ""; machineID = "";
            if ((cpuInfo = GetcpuInfo()) != "")
            {
                machineID = cpuInfo;
            }
            else if ((hdInfo = GetLogicalDiskHD()) != "")
            {
                machineID = hdInfo;
            }
            else if ((macAddress = GetMACAddress()) != "")
            {
                machineID = macAddress;
            }

            return machineID;
        }

        /// <summary>
        /// Returns the processorID of the first processor instance that has the property and caches
        /// it in cpuInfo; no instance or any WMI error gives an empty string.
        /// </summary>
        public static string GetcpuInfo()
        {
            try
            {
                ManagementClass mc = new ManagementClass("win32_processor");
                if (mc != null)
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            if (mo.Properties["processorID"] != null)
                            {
                                cpuInfo = mo.Properties["processorID"].Value.ToString();
                                return cpuInfo;
                            }
                        }
                    }
                }
                return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the volume serial of drive C only, whatever drive the program runs from, and
        /// caches it in volumeSerial; errors and a missing value give an empty string.
        /// </summary>
        public static string GetLogicalDiskHD()
        {
            try
            {
                string driveLetter = "C";
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + driveLetter + ":\"");
                if (disk != null)
                {
                    // Get loads the instance from WMI; an unknown drive throws here and is caught
                    // below.
                    disk.Get();
                    if (disk["VolumeSerialNumber"] != null)
                    {
                        volumeSerial = disk["VolumeSerialNumber"].ToString();
                        return volumeSerial;
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the MacAddress of the first adapter configuration that has one, in the order WMI
        /// enumerates them; adapters without an address are skipped.
        /// </summary>
        public static string GetMACAddress()
        {
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                if (mc != null)
                {
                    foreach (ManagementObject mo in mc.GetInstances())
                    {

                        if (mo["MacAddress"] != null)
                        {
                            return mo["MacAddress"].ToString();
                        }
                    }
                }
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the raw actnfo text of the first Infos element and stores it in activationCode;
        /// only IO errors become "fault", so malformed XML or a missing element still throws to the
        /// caller.
        /// </summary>
        public static string ReadActivationCode()
        {
            try
            {
                string filename = GetInfoFilePath();
                XmlDocument xml = new XmlDocument();
                xml.Load(filename);
                XmlNodeList elementos = xml.GetElementsByTagName("Infos"); ;
                for (int i = 0; i < elementos.Count; i++)
                {
                    activationCode = elementos[i]["actnfo"].InnerText;
                    return activationCode;
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(Mensagens.FalhaDeAutenticacao + ": " + Mensagens.FalhaDeAtivacao);
                return "fault";
            }

            return "";
        }

        /// <summary>
        /// Like ReadActivationCode but for sernfo, which is stored encrypted; elements with an
        /// empty sernfo are skipped, IO errors give "fault" and no match gives an empty string.
        /// </summary>
        public static string ReadSerial()
        {
            try
            {
                string filename = GetInfoFilePath();
                XmlDocument xml = new XmlDocument();
                xml.Load(filename);
                XmlNodeList elementos = xml.GetElementsByTagName("Infos");
                for (int i = 0; i < elementos.Count; i++)
                {
                    serialNumber = elementos[i]["sernfo"].InnerText;
                    if (serialNumber != "")
                    {
                        serialNumber = EncryptData.Decrypt(serialNumber, true, "INFO_KEY_PLACEHOLDER");
                        return serialNumber;
                    }
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(Mensagens.FalhaDeAutenticacao + ": " + Mensagens.NaoFoiPossivelValidar);
                return "fault";
            }

            return "";
        }

        /// <summary>
        /// Returns dtnfo as stored, still encrypted, for checkTrialDate to decrypt; an IO error
        /// shows a message and falls through to an empty string.
        /// </summary>
        public static string ReadInstallDate()
        {
            try
            {
                string filename = License.GetInfoFilePath();
                XmlDocument xml = new XmlDocument();
                xml.Load(filename);
                XmlNodeList elementos = xml.GetElementsByTagName("Infos"); ;
                for (int i = 0; i < elementos.Count; i++)
                {
                    return elementos[i]["dtnfo"].InnerText;
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(Mensagens.FalhaDeAutenticacao + ": " + Mensagens.PerdaDeReferencia);
            }

            return "";
        }

        /// <summary>
        /// The info file sits in the current user's roaming application data folder, unlike
        /// activation.txt, which CheckLicense reads from the all-users folder.
        /// </summary>
        public static string GetInfoFilePath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string filename = Path.Combine(path, "wnnfo.xml");
            return filename;
        }

        /// <summary>
        /// Writes the machine ID as plain text, the serial number encrypted and the activation code
        /// as held into an existing info file; each updateXML call reloads and resaves the file, so
        /// a failure partway leaves the earlier elements written.
        /// </summary>
        public static bool WriteInfoFile()
        {
            try
            {
                string filename = GetInfoFilePath();
                // Refreshes machineID and the other hardware fields before hwnfo is written.
                machineID = GetMachineIdentification();
                ReadInstallDate();
                updateXML("hwnfo", filename, machineID);
                updateXML("sernfo", filename, EncryptData.Encrypt(serialNumber, true, "INFO_KEY_PLACEHOLDER"));
                updateXML("actnfo", filename, activationCode);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(Mensagens.FalhaDeAutenticacao + ": ");
                return false;
            }
        }

        /// <summary>
        /// With install on day 0 the end is day 5: day 3 gives daysRemaining 2 and ontrial, day 5
        /// gives 0 and still ontrial, day 6 gives -1 and expired. Only the ontrial path updates the
        /// last-run date.
        /// </summary>
        public static int checkTrialDate()
        {
            // Decryption and date parsing errors are not caught here and propagate to the caller.
            DateTime installed = Convert.ToDateTime(EncryptData.Decrypt(ReadInstallDate(), true, "INFO_KEY_PLACEHOLDER"));
            DateTime now = DateTime.Today;
            string lastDate = License.GetLastRun();

            // No last-run record counts as trapped before any date arithmetic.
            if ((License.GetLastRun() == ""))
            {
                return (int)trialDateStates.trapped;
            }

            DateTime expDate = installed.AddDays(trialDaysNum);
            // Days is the whole-day part of the difference, so a partial day is dropped.
            daysRemaining = (expDate - now).Days;

            // Together the two tests mean today is earlier than the recorded last run, read as the
            // clock having been moved back.
            if ((now <= Convert.ToDateTime(lastDate)) && (now < Convert.ToDateTime(lastDate)))
            {
                MessageBox.Show(Mensagens.DataDoSistemaAlterada);
                return (int)trialDateStates.trapped;

            }

            // The test is strictly after the end date, so the end day itself still counts as
            // trial.
            if (now > expDate)
            {
                return (int)trialDateStates.expired;
            }

            else
            {
                // Saving today lets the next run detect an earlier date; a failed save shows a
                // message but does not change the result.
                License.saveLastRun();
                return (int)trialDateStates.ontrial;

            }
        }

        /// <summary>
        /// Accepts when the decimal text of the string hash of the encrypted request code equals
        /// activationCode; requestCode, serialNumber and activationCode must all be set beforehand,
        /// as CheckLicense does.
        /// </summary>
        public static bool Validate()
        {
            if (EncryptData.Encrypt(requestCode, true, serialNumber).GetHashCode().ToString() == activationCode)
                return true;
            else
            {
                // After a failure, a later WriteInfoFile stores an empty actnfo.
                activationCode = "";
                return false;
            }
        }

        /// <summary>
        /// Replaces the text of /Infos/&lt;elementlist&gt; in an existing file; a missing file
        /// throws from Load and a missing element gives null and throws on InnerText, so callers
        /// wrap it in try blocks.
        /// </summary>
        private static void updateXML(string elementlist, string filename, string value)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(filename);
            var node = xml.SelectSingleNode("/Infos/" + elementlist);
            node.InnerText = value;

            // The file is made normal before saving because overwriting a hidden file this way
            // fails on Windows, then hidden again; if Save throws, it stays unhidden.
            FileInfo info = new FileInfo(filename);
            info.Attributes = FileAttributes.Normal;

            xml.Save(filename);
            info.Attributes = FileAttributes.Hidden;
        }

        /// <summary>
        /// Generates a unique product key containing 26 alpha numeric characters (in groups of six characters) 
        /// which can also contain hidden information.
        /// </summary>
        /// <param name="hiddenData">Data to be stored inside this key. As this function does not validate that all keys generated contain
        /// different hidden data, it is expected that the caller keep that under its supervision</param>
        /// <returns>
        /// A string of alpha numeric characters.
        /// </returns>
        public static string BuildKey(byte hiddenData)
        {
            int hiddenByteIndex;
            Guid keyGuid;
            uint[] LE = new uint[4];
            byte[] guid;

            // creates a group of 16 bytes which is its sum is greater than 2000
            do
            {
                // Each attempt draws a fresh random GUID, and the loop runs until one passes both
                // the byte-sum test and the word-sum test.
                keyGuid = Guid.NewGuid();
                guid = keyGuid.ToByteArray();
                // continue here jumps to the next attempt of the do-while.
                if (guid.Aggregate(0, (current, b) => current + b) < MinSum) continue;

                // Masked words are at most 0xFFFFF, so a sum of three stays below 2^22 and cannot
                // overflow a uint.
                for (int i = 0; i < 4; i++)
                    LE[i] = BitConverter.ToUInt32(guid, i * 4) & Mask;

                // ensures one of the elements is the sum of the others
                if (LE[0] + LE[1] + LE[2] == LE[3]) hiddenByteIndex = 3;
                else if (LE[0] + LE[1] + LE[3] == LE[2]) hiddenByteIndex = 2;
                else if (LE[0] + LE[3] + LE[2] == LE[1]) hiddenByteIndex = 1;
                else if (LE[3] + LE[1] + LE[2] == LE[0]) hiddenByteIndex = 0;
                else continue;
                // Reached only when one masked word equals the sum of the other three; TryReadKey
                // finds the same index with the same tests in the same order.
                break;
            }
            while (true);

            // xor each of the original guid bytes to ensure we get a different set of chars each time
            hiddenData ^= (byte)(guid[0] ^ guid[4] ^ guid[8] ^ guid[12]);
            // replaces the most significant byte of the selected dword with the hidden data
            for (int i = 0; i < 4; i++) LE[i] = BitConverter.ToUInt32(guid, i * 4);

            // Bits 24-31 lie outside Mask, so replacing them keeps the sum relation; guid[0],
            // guid[4], guid[8] and guid[12] are the low bytes of the words and stay untouched, so
            // the XOR mixing can be recomputed.
            LE[hiddenByteIndex] &= 0x00FFFFFF;
            // For example word 0x12ABCDEF with hiddenData 0x5A becomes 0x5AABCDEF.
            LE[hiddenByteIndex] |= (uint)hiddenData << 24;
            // moves back into the GUID
            for (int i = 0; i < 4; i++)
            {
                // GetBytes and ToUInt32 use the same machine byte order, so the words go back into
                // the same byte positions.
                var bytes = BitConverter.GetBytes(LE[i]);
                for (int j = 0; j < 4; j++)
                {
                    guid[i * 4 + j] = bytes[j];
                }
            }

            // generates the alpha numeric string
            int guidBitIndex;
            var ret = new System.Text.StringBuilder();
            // Steps of 5 bits from 0 to 125 give 26 symbols; the last step covers only bits
            // 125-127.
            for (guidBitIndex = 0; guidBitIndex < 128; guidBitIndex += 5)
            {
                // Get5Bits yields at most five bits, 0..31, so every value is a valid index into
                // the 32 KeyChars.
                var I = Get5Bits(guid, guidBitIndex);
                // split it into 6 character segments
                if (ret.Length > 0 && ret.Length % 6 == 0) ret.Append('-');
                ret.Append(KeyChars[I]);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Reads the 8 bits of hidden data from a 26 character key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="hiddenData">The hidden data.</param>
        /// <returns>True if the key is valid or false otherwise</returns>
        public static bool TryReadKey(string key, out byte hiddenData)
        {
            // hiddenData stays zero on every false return.
            hiddenData = 0;
            if (key == null) return false;

            // With dashes removed, any grouping or none is accepted as long as 26 key characters
            // remain.
            key = key.Replace("-", string.Empty);
            if (key.Length != 26) return false;

            // converts the characters of the product key into a GUID
            byte[] guid = new byte[16];
            int j = 0;
            foreach (var c in key)
            {
                // 255 marks not found; matching is case-sensitive, so lowercase and left-out
                // letters make the key invalid.
                byte charIndex = 255;
                for (byte k = 0; k < KeyChars.Length; k++)
                {
                    if (KeyChars[k] == c)
                    {
                        charIndex = k;
                        break;
                    }
                }
                if (charIndex == 255) return false;
                // Put5Bits ORs into the zeroed buffer at bits 0, 5, ..., 125, mirroring the
                // Get5Bits reads in BuildKey.
                Put5Bits(guid, j, charIndex);
                j += 5;
            }

            // verifies the GUID is valid
            if (guid.Aggregate(0, (current, b) => current + b) + 256 < 2000) return false;

            // finds the byte with the hidden data
            uint[] LE = new uint[4];
            // The byte-sum test above accepts sums of 1744 or more; a key from BuildKey has a GUID
            // sum of at least 2000, and replacing one byte lowers it by at most 255, so valid keys
            // pass.
            for (int i = 0; i < 4; i++) LE[i] = BitConverter.ToUInt32(guid, i * 4) & Mask;
            int hiddenByteIndex;
            // When more than one word matches, this order picks the same word BuildKey chose.
            if (LE[0] + LE[1] + LE[2] == LE[3]) hiddenByteIndex = 3;
            else if (LE[0] + LE[1] + LE[3] == LE[2]) hiddenByteIndex = 2;
            else if (LE[0] + LE[3] + LE[2] == LE[1]) hiddenByteIndex = 1;
            else if (LE[3] + LE[1] + LE[2] == LE[0]) hiddenByteIndex = 0;
            else return false;

            // reads the hidden byte, back converted into a byte
            LE[hiddenByteIndex] = BitConverter.ToUInt32(guid, hiddenByteIndex * 4);
            // The top byte of the full word is the stored value; XOR with the same four low bytes
            // undoes the mixing, for example 0x55 mixed with 0x0F was stored as 0x5A and reads
            // back as 0x55.
            hiddenData = (byte)(LE[hiddenByteIndex] >> 24);
            hiddenData ^= (byte)(guid[0] ^ guid[4] ^ guid[8] ^ guid[12]);
            return true;
        }

        /// <summary>
        /// Gets the 5 bits contained in the byte array at the given bit index.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <returns></returns>
        private static byte Get5Bits(byte[] buffer, int bitIndex)
        {
            // Bits are taken most significant first; relBitIndex is the start within the byte and
            // low is how many bits of that byte remain from there.
            int relBitIndex = bitIndex % 8;
            int low = 8 - relBitIndex;
            // Example bitIndex 0: rel 0, low 8, returns buffer[0] >> 3, the top five bits.
            if (5 <= low) { return (byte)((buffer[bitIndex / 8] & (0xFF >> relBitIndex)) >> (low - 5)); }
            // Example bitIndex 5: rel 5, low 3, mid = (buffer[0] & 0x07) << 2, and the return
            // below adds buffer[1] >> 6 for the last two bits.
            Byte mid = (byte)((buffer[bitIndex / 8] & (0xFF >> relBitIndex)) << (5 - low));
            // At bitIndex 125 the start is in the last byte, so the final symbol is just its low 3
            // bits.
            if (1 + bitIndex / 8 == buffer.Length) { return (byte)(buffer[buffer.Length - 1] & 7); }// last trailing bits
            if ((bitIndex / 8) < 16)
                return (byte)(mid | (buffer[1 + bitIndex / 8] >> (8 - (5 - low))));
            else
                return mid;
        }

        /// <summary>
        /// Puts the specified value in the byte array using only the lower 5 bits of it.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <param name="value">The value.</param>
        private static void Put5Bits(byte[] buffer, int bitIndex, byte value)
        {
            // Writes by OR, so the target bits must already be zero, as in the fresh buffer of
            // TryReadKey.
            int relBitIndex = bitIndex % 8;
            int low = 8 - relBitIndex;
            if (5 <= low) // fits in the first byte
            {
                // Example bitIndex 0 with value 0x1F sets the top five bits of buffer[0] through
                // 0x1F << 3.
                buffer[bitIndex / 8] |= (byte)(value << (low - 5)); return;
            }
            // At bitIndex 125 only the low 3 bits of value are kept, matching the 3 bits Get5Bits
            // reads there.
            if (1 + bitIndex / 8 == buffer.Length) { buffer[buffer.Length - 1] |= (byte)(value & 7); return; }// last trailing bits

            if ((bitIndex / 8) < 16)
            {
                // Example bitIndex 5 with value 0b10110: buffer[0] gets 0b101 (value >> 2) and
                // buffer[1] gets 0b10 in its top two bits (value << 6, cut to a byte).
                buffer[bitIndex / 8] |= (byte)(value >> (5 - low));
                buffer[1 + bitIndex / 8] |= (byte)(value << (8 - (5 - low)));
            }
        }
    }
}
