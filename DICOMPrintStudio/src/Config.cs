/*
 * Holds the application's settings as mutable static fields. They start with defaults under
 * C:\DICOMPS\, and LoadXMLConfigs overwrites them from config.xml in the common application data
 * folder. LoadXMLConfigs first copies each configurations element into the fields, then rebuilds
 * the folder paths and connection string derived from pastaDeDados and databasePath, and finally
 * loads the custom paper sizes, so it must run before the derived paths reflect the file.
 * updateXMLfield, UpdatePrintImagePath and the custom-size methods each reload the file, edit it
 * and save it straight back rather than sharing a cached document. formatarBotoes is a separate
 * helper that switches ToolStripButton items between icon-only and icon-with-text layouts.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using DICOMPrintStudio.Resources;
using System.Globalization;

namespace DICOMPrintStudio
{
    /// <summary>
    /// All configurations of the app
    /// </summary>
    public static class Config
    {
        public static string temp_ZipBackupDir = "";
        public static string temp_IncrementalBackupDir;
        public static string temp_DICOMPSDataDir = "";

        /// <summary>
        /// Folder where all the data is stored
        /// </summary>
        public static string pastaDeDados = @"C:\DICOMPS\";

        /// <summary>
        /// --------------------------------------
        /// Folders Configurations
        /// --------------------------------------
        /// </summary>
        public static string pastaDeImagensDeImpressao = pastaDeDados + @"exports\";
        /// <summary>
        /// Static initializers run in textual order, so these paths are built from the default
        /// pastaDeDados; LoadXMLConfigs recomputes the images, photos, templates, deleted and
        /// originals folders after reading dataPath.
        /// </summary>
        public static string pastaDeFotos = pastaDeDados + @"photos\";
        public static string pastaDeImagens = pastaDeDados + @"images\";
        public static string pastaDeModelos = pastaDeDados + @"templates\";
        public static string pastaDeImagensExcluidas = Config.pastaDeImagens + @"deleted\";
        public static string pastaDeImagensOriginais = Config.pastaDeImagens + @"originals\";
        /// <summary>
        /// Starts under the default images folder, but LoadXMLConfigs replaces it with exportPath
        /// and does not rebuild it from pastaDeDados afterwards.
        /// </summary>
        public static String pastaDeImagensExportadas = Config.pastaDeImagens + @"exported\";
        public static bool autoExportarImagens = false;


        /// <summary>
        /// --------------------------------------
        /// DataBase
        /// --------------------------------------
        /// </summary>
        public static string databasePath = pastaDeDados + "DICOMPrintStudio.db";
        public static string DB_CONNECTION_STRING = @"Data Source=" + databasePath + ";PRAGMA journal_mode=WAL;";
        public static string dentistName = "";
        /// <summary>
        /// --------------------------------------
        /// Miscelaneous configurations
        /// --------------------------------------
        /// </summary>
        public static String logoPath = "";
        public static String printerName = "";
        public static String printerType = "";
        public static float magnificationFactor = 1.0f;
        public static bool toolsLabels = false;
        public static bool functionsLabels = false;
        public static double GammaPreset = 1.0;

        /// <summary>
        /// Variable used to determine whether we should adjust the files resolution with images
        /// in 72ppi to have its resolution ajusted to 150ppi, or not
        /// </summary>
        public static bool corrigirResolucao = false;
        public static int resolucaoAoImportar = 300;//Resolution value to resize files imported
        public static int resolucaoAoExportar = 600;//Resolution value to resize files exported
        public static bool adjustScanResolution = false;//Check in the xml if it was enableds
        public static int scanVertResolutionValue = 0;//Scan Vert Resolution value
        public static int scanHorResolutionValue = 0;//Scan Hor Resolution value


        public static string pastaDoAplicativo = Path.GetDirectoryName(Application.ExecutablePath) + @"\";
        /// <summary>
        /// CommonApplicationData is machine-wide, so every Windows user on the machine reads and
        /// writes this same settings file.
        /// </summary>
        public static string caminhoDoConfig = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\config.xml";
        public static string pastaDeRecursos = pastaDoAplicativo + @"resources\";//Folder that contains Mockup images and alike

        /// <summary>
        /// Variable used to determine whether should be created a folder in destination of floder being export,
        /// New folder would be named as patient Name
        /// </summary>
        public static bool criarPastaPacienteAoExportar = true;//Initially true
        public static String caminhoImportarPacientes = String.Empty;//Stores the path of file with list of patient to be import
        public static string imprimirIdadeOuDataNasc = "Idade";
        public static String caminhoSDCard = "";//Stores path of SDCard to trigger the import of images
        public static bool whiteFilm = false;

        /// <summary>
        /// Variable used to save Name of scanner selected and to Indicate if scanner is TWAIN2 compatible
        /// </summary>
        public static string ScannerName = "No device"; //Initial Value For Scanner Name
        public static Boolean IsTwain2Compatible = false;//Verify if the selected scanner is compatible with TWAIN2 Protocol

        /// <summary>
        /// Generic variable used to limit numbers of patient selected concurrently
        /// </summary>
        public static int maxAllowedSelectedPatients = 4;//Initial Value

        /// <summary>
        /// COnfigurations to the layout
        /// </summary>
        public static int marginLeft = 0;
        public static int marginRight = 0;
        public static int marginTop = 0;
        public static int marginBottom = 0;
        public static string cropMarks = "";

        public static float paperWidth = 0.0f;
        public static float paperHeight = 0.0f;
        public static string customSize = "";

        /// <summary>
        /// Returns true when the whole file was applied, and false after showing an error box.
        /// Elements read without a null check are required: a missing one throws
        /// NullReferenceException, and a non-numeric value throws FormatException, both caught
        /// below. Fields assigned before the failing element keep their new values, while later
        /// fields keep their old ones.
        /// </summary>
        public static bool LoadXMLConfigs()
        {
            try
            {
                String path = Config.caminhoDoConfig;
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // GetElementsByTagName matches configurations elements at any depth; with several,
                // each later one overwrites the earlier values. With none, the loop is skipped but
                // the derived paths and custom sizes are still rebuilt.
                XmlNodeList configNodes = doc.GetElementsByTagName("configurations");
                String lastChar;

                for (int i = 0; i < configNodes.Count; i++)
                {

                    SwLanguage = configNodes[i]["culture"].InnerText;
                    
                    pastaDeDados = configNodes[i]["dataPath"].InnerText;
                    
                    logoPath = configNodes[i]["logoPath"].InnerText;
                    printerName = configNodes[i]["printerName"].InnerText;
                    pastaDeImagensExportadas = configNodes[i]["exportPath"].InnerText;
                    pastaDeImagensDeImpressao = configNodes[i]["printImage"].InnerText;
                    printerType = configNodes[i]["printerType"].InnerText;

                    // Convert.ToInt16 throws OverflowException outside -32768..32767; the value is
                    // then widened into the int field.
                    marginLeft = Convert.ToInt16(configNodes[i]["marginLeft"].InnerText);
                    marginRight = Convert.ToInt16(configNodes[i]["marginRight"].InnerText);
                    marginTop = Convert.ToInt16(configNodes[i]["marginTop"].InnerText);
                    marginBottom = Convert.ToInt16(configNodes[i]["marginBottom"].InnerText);
                    cropMarks = configNodes[i]["cropmarks"].InnerText;

                    // autoExportImages is optional: a missing element, or any text other than TRUE
                    // in any letter case, leaves the flag false.
                    if ((configNodes[i]["autoExportImages"] != null) && (configNodes[i]["autoExportImages"].InnerText.ToUpper() == "TRUE"))
                    {
                        autoExportarImagens = true;
                    }
                    else
                    {
                        autoExportarImagens = false;
                    }

                    if (configNodes[i]["whiteFilm"].InnerText.ToUpper() == "TRUE")
                    {
                        whiteFilm = true;
                    }
                    else
                    {
                        whiteFilm = false;
                    }
                    customSize = configNodes[i]["customSize"].InnerText;

                    // An empty element keeps the previous value. The comma is turned into a dot
                    // and parsed with English culture, so both 210,5 and 210.5 give 210.5 whatever
                    // the machine's locale.
                    if (configNodes[i]["paperWidth"].InnerText != "")
                    {
                        paperWidth = float.Parse(configNodes[i]["paperWidth"].InnerText.Replace(',', '.'), CultureInfo.GetCultureInfo("en"));
                    }
                    if (configNodes[i]["paperHeight"].InnerText != "")
                    {
                        paperHeight = float.Parse(configNodes[i]["paperHeight"].InnerText.Replace(',', '.'), CultureInfo.GetCultureInfo("en"));
                    }

                    ScannerName = configNodes[i]["scannerName"].InnerText;
                    // Unlike the paper sizes, gammaPreset is parsed with the current culture, so
                    // its decimal separator must match the machine's locale.
                    GammaPreset = Convert.ToDouble(configNodes[i]["gammaPreset"].InnerText);
                    // databasePath is only stored here; the connection string actually used is
                    // rebuilt from it after the loop.
                    databasePath = configNodes[i]["dataBase"].InnerText;


                    resolucaoAoImportar = Convert.ToInt16(configNodes[i]["importResolutionValue"].InnerText);
                    resolucaoAoExportar = Convert.ToInt16(configNodes[i]["exportResolutionValue"].InnerText);

                    if (configNodes[i]["adjustScanResolution"].InnerText.ToUpper() == "TRUE")
                    {
                        adjustScanResolution = true;
                    }
                    else
                    {
                        adjustScanResolution = false;
                    }
                    if (configNodes[i]["scanVertResolutionValue"].InnerText != "")
                    {
                        scanVertResolutionValue = Convert.ToInt16(configNodes[i]["scanVertResolutionValue"].InnerText);
                    }
                    if (configNodes[i]["scanHorResolutionValue"].InnerText != "")
                    {
                        scanHorResolutionValue = Convert.ToInt16(configNodes[i]["scanHorResolutionValue"].InnerText);
                    }
                    // Elements checked against null from here on are optional and keep their
                    // current value when absent.
                    if (configNodes[i]["magnificationFactor"] != null)
                    {
                        magnificationFactor = float.Parse(configNodes[i]["magnificationFactor"].InnerText.Replace(',', '.'), CultureInfo.GetCultureInfo("en"));
                    }
                    if (configNodes[i]["caminhoSDCard"] != null)
                    {
                        caminhoSDCard = configNodes[i]["caminhoSDCard"].InnerText;
                    }
                    if (configNodes[i]["caminhoImportarPacientes"] != null)
                    {
                        caminhoImportarPacientes = configNodes[i]["caminhoImportarPacientes"].InnerText;
                    }
                    if (configNodes[i]["imprimirIdadeOuDataNasc"] != null)
                    {
                        imprimirIdadeOuDataNasc = configNodes[i]["imprimirIdadeOuDataNasc"].InnerText;
                    }
                    //Database         
                    if (databasePath.Substring(0, 2) == @"\\") //caminho da rede
                    {
                        DB_CONNECTION_STRING = "Data Source=" + @"\" + databasePath;
                    }
                    else //caminho local
                    {
                        DB_CONNECTION_STRING = "Data Source=" + databasePath;
                    }
                    //Labels de botoes
                    //labels das ferramentas
                    if (configNodes[i]["functionsLabels"].InnerText.ToUpper() == "TRUE")
                    {
                        functionsLabels = true;
                    }
                    else
                    {
                        functionsLabels = false;
                    }
                    if (configNodes[i]["toolsLabels"].InnerText.ToUpper() == "TRUE")
                    {
                        toolsLabels = true;
                    }
                    else
                    {
                        toolsLabels = false;
                    }
                    if (configNodes[i]["whiteFilm"].InnerText.ToUpper() == "TRUE")
                    {
                        whiteFilm = true;
                    }
                    if (configNodes[i]["exportCreateFolder"].InnerText.ToUpper() == "TRUE")
                    {
                        criarPastaPacienteAoExportar = true;
                    }
                    else
                    {
                        criarPastaPacienteAoExportar = false;
                    }

                    if (configNodes[i]["adjustImportResolution"].InnerText.ToUpper() == "TRUE")
                    {
                        corrigirResolucao = true;
                    }
                    else
                    {
                        corrigirResolucao = false;
                    }

                    //Information to be printed on the film's footer
                    if (configNodes[i]["infoPacienteImpressao"] != null)
                    {
                        infoPacienteImpressao = configNodes[i]["infoPacienteImpressao"].InnerText;
                    }

                    //CRIAR BACKUP DAS IMAGENS:
                    if (configNodes[i]["pastaDeBackupBasico"] != null)
                    {
                        pastaDeBackupBasico = configNodes[i]["pastaDeBackupBasico"].InnerText;
                    }

                    if (configNodes[i]["pastaDeBackupZip"] != null)
                    {
                        pastaDeBackupZip = configNodes[i]["pastaDeBackupZip"].InnerText;
                    }

                    //INFO DIRETORIOS DO SCANNER:
                    if (configNodes[i]["scannerTempDir"].InnerText != "")
                    {
                        scannerTempDir = configNodes[i]["scannerTempDir"].InnerText;
                    }
                    if (configNodes[i]["scannerBacklogDir"].InnerText != "")
                    {
                        scannerBacklogDir = configNodes[i]["scannerBacklogDir"].InnerText;
                    }
                    if (configNodes[i]["scannerImageDir"].InnerText != "")
                    {
                        scannerImageDir = configNodes[i]["scannerImageDir"].InnerText;
                    }


                    if (configNodes[i]["clearScannerFolders"].InnerText.ToUpper() == "TRUE")
                    {
                        clearScan = true;
                    }
                    else
                    {
                        clearScan = false;
                    }

                }
                //FIM DO LAÇO

                //setting base folders
                lastChar = pastaDeDados.Substring(pastaDeDados.Length - 1, 1);
                // Appends a separator when dataPath lacks one so the subfolder names can be
                // concatenated: D:\Data becomes D:\Data/ and images becomes D:\Data/images\. An
                // empty dataPath makes the Substring above throw, which ends in the false return.
                if (lastChar != "/" && lastChar != "\\")
                {
                    pastaDeDados = pastaDeDados + @"/";
                }

                // Rebuilds the data subfolders from the configured data path; the export and print
                // folders keep the values read from exportPath and printImage.
                pastaDeImagens = pastaDeDados + @"images\";
                pastaDeFotos = pastaDeDados + @"photos\";
                pastaDeModelos = pastaDeDados + @"templates\";
                pastaDeImagensExcluidas = Config.pastaDeImagens + @"deleted\";
                pastaDeImagensOriginais = Config.pastaDeImagens + @"originals\";
                DB_CONNECTION_STRING = @"Data Source=" + databasePath + ";PRAGMA journal_mode=WAL;";

                // Loads config.xml a second time for the paper sizes. A missing listCustomSizes
                // element throws there and is reported by the catch below, after all other
                // settings were already applied.
                loadXmlCustomSizes();
            }
            catch (Exception e)
            {
                Workflow.ErrorBox(e, Mensagens.ErroDeArquivo, Mensagens.ErroAoLerAsConfiguracoes);
                return false;
            }
            return true;
        }
        public static String infoPacienteImpressao = @"[COD] - [NOME]#[IDADE]#[DR] - [DATA]";



        //Backup de segurança de imagens e parâmetros
        public static string pastaDeBackupBasico = @"C:\DICOMPSBACKUP\";
        public static string pastaDeBackupZip = @"C:\DICOMPSBACKUP\";
        //Manipulaçao de diretórios de imagens do Scanner - Info xml 2021
        public static string scannerTempDir = "";
        public static string scannerBacklogDir = "";
        public static string scannerImageDir = "";

        /// <summary>
        /// Filled only by loadXmlCustomSizes; each entry is the raw text of one child of
        /// listCustomSizes.
        /// </summary>
        public static List<string> customPaperSize = new List<string>();

        /// <summary>
        /// Reads only the first listCustomSizes element, and clears the list first so repeated
        /// calls do not duplicate entries. It has no try/catch, so a missing file or element
        /// propagates to the caller.
        /// </summary>
        public static void loadXmlCustomSizes()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Config.caminhoDoConfig);

            XmlNode node = doc.GetElementsByTagName("listCustomSizes")[0];
            Config.customPaperSize.Clear();
            foreach (XmlNode item in node.ChildNodes)
            {
                Config.customPaperSize.Add(item.InnerText);
            }
        }
        /// <summary>
        /// Writes the ListBox items, in list order and via each item's ToString, as children named
        /// dimensionmm0, dimensionmm1 and so on. ClearCustomSizes saves the emptied element before
        /// this method loads the file, so the document edited here starts empty; loading first and
        /// saving afterwards would write the old entries back. Config.customPaperSize is not
        /// touched here; loadXmlCustomSizes rereads it.
        /// </summary>
        public static void SaveListOfCustomSize(ListBox CustomSizeList)
        {
            ClearCustomSizes();
            XmlDocument doc = new XmlDocument();
            doc.Load(Config.caminhoDoConfig);
            String path = Config.caminhoDoConfig;
            XmlNodeList configNodes = doc.GetElementsByTagName("listCustomSizes");

            for (int i = 0; i < CustomSizeList.Items.Count; i++)
            {
                XmlElement entry = doc.CreateElement("dimensionmm" + i.ToString());
                entry.InnerText = CustomSizeList.Items[i].ToString();
                configNodes[0].AppendChild(entry);
            }

            doc.Save(path);

        }

        /// <summary>
        /// XmlNode.RemoveAll drops the element's attributes as well as its children, and the
        /// emptied listCustomSizes element is saved at once.
        /// </summary>
        public static void ClearCustomSizes()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Config.caminhoDoConfig);

            XmlNodeList listCustomSizes = doc.GetElementsByTagName("listCustomSizes");
            listCustomSizes[0].RemoveAll();
            doc.Save(caminhoDoConfig);
        }

        /// <summary>
        /// Metodo de modificação do arquivo de configurações
        /// </summary>
        /// <param name="campo"></param>
        /// <param name="valor"></param>
        public static void updateXMLfield(string campo, string valor)
        {
            // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
            // their handlers must stay before the IOException one to be reached.
            try
            {
                String path = Config.caminhoDoConfig;
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                // The XPath only matches a direct child of a root element named configurations, so
                // campo must be a plain element name. If nothing matches, node is null, the
                // assignment throws, and the generic catch reports a failed update. No in-memory
                // field is changed.
                XmlNode node = doc.SelectSingleNode("/configurations/" + campo);
                node.InnerText = valor;
                doc.Save(path);
            }
            catch (FileNotFoundException)
            {
                Workflow.ErrorBox(null, Mensagens.ErroDeArquivo, Mensagens.ArquivoDeConfiguracaoNaoEncontrado);
            }
            catch (DirectoryNotFoundException)
            {
                Workflow.ErrorBox(null, Mensagens.ErroDeArquivo, Mensagens.DiretorioNaoEncontrado);
            }
            catch (System.IO.IOException)
            {
                Workflow.ErrorBox(null, Mensagens.ErroDeArquivo, Mensagens.ArquivoDeConfiguracaoNaoEncontrado);
            }
            catch (Exception e)
            {
                Workflow.ErrorBox(e, Mensagens.ErroDeArquivo, Mensagens.ErroAoAtualizarConfiguracao);
            }
        }

        /// <summary>
        /// Saves printImage first and updates pastaDeImagensDeImpressao only after the save
        /// succeeds. On any failure the field keeps its old path and false is returned.
        /// </summary>
        public static bool UpdatePrintImagePath(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Config.caminhoDoConfig);
                XmlNode node = doc.SelectSingleNode("/configurations/printImage");
                node.InnerText = path;
                doc.Save(Config.caminhoDoConfig);
                pastaDeImagensDeImpressao = path;
            }
            catch (Exception e)
            {
                Workflow.ErrorBox(e, Mensagens.ErroDeArquivo, Mensagens.ErroAoSelecionarPastaDeImagem);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Configures buttons of toolStrips
        /// </summary>
        public static void formatarBotoes(ToolStrip container, bool exibirRotulos = false, bool ehToolbar = false)
        {
            // Both branches set the same alignment, so only DisplayStyle and height differ. With
            // labels, text shows under the icon and toolbar buttons get 65 px; without labels,
            // only the icon shows and they get 50 px.
            if (exibirRotulos)
            {
                foreach (ToolStripItem item in container.Items)
                {
                    // GetType().Equals matches the exact type only, so other item types and any
                    // subclass of ToolStripButton are left unchanged.
                    if (item.GetType().Equals(typeof(ToolStripButton)))
                    {
                        item.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                        item.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                        item.TextImageRelation = TextImageRelation.ImageAboveText;
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

                        if (ehToolbar)
                        {
                            item.Height = 65;
                        }
                    }
                }
            }
            else
            {
                foreach (ToolStripItem item in container.Items)
                {
                    if (item.GetType().Equals(typeof(ToolStripButton)))
                    {
                        item.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                        item.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                        item.TextImageRelation = TextImageRelation.ImageAboveText;
                        item.DisplayStyle = ToolStripItemDisplayStyle.Image;

                        if (ehToolbar)
                        {
                            item.Height = 50;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by LoadXMLConfigs from clearScannerFolders and culture respectively.
        /// </summary>
        public static bool clearScan = false;
        public static string SwLanguage = "";
    }
}
