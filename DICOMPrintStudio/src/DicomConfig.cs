/*
 * Holds DICOM print settings as process-wide static state, filled from an XML file by
 * LoadXMLConfigs and read through plain static properties. LoadXMLConfigs reads each
 * "configurations" element, converts the film size into millimetres and parses the resolution. It
 * then calls MakePrintJobArgsLine and MakePrintArgsLine, which build two argument strings from the
 * properties just set. Those builders read the properties directly, so they must run after every
 * field is loaded. Their results are stored in comandLinePrintJob and commandLinePrintSCU, and
 * setting a property later does not rebuild them.
 */
using System;
using System.Linq;

using System.Xml;

namespace DICOMPrintStudio
{
    public static class DicomConfig
    {
      
        private static string configPrinterName_ = "";
        private static string inputDicomFile_ = "";
        private static string aeTitle_ = "";
        private static string server_ = "";
        private static string port_ = "";
        private static string printerProfile_ = "";
        /// <summary>
        /// Film width and height in millimetres, derived from filmSize during loading. They start
        /// at 0 and are left unchanged when the loaded film size is empty, because only a non-empty
        /// size is parsed.
        /// </summary>
        private static float filmWidthmm_ = 0.0f;
        private static float filmHeightmm_ = 0.0f;
        private static string orientation_ = "";
        private static string filmSize_ = "";
        private static string filmDestination_ = "";
        private static string layout_ = "";
        private static string copies_ = "";
        private static string mediumType_ = "";
        private static string priority_ = "";
        private static string smoothingType_ = "";
        private static string magnificationType_ = "";
        private static string comandLinePrintJob_ = "";
        private static string commandLinePrintSCU_ = "";
        /// <summary>
        /// This default stays when the XML gammaValue element is empty, because loading overwrites
        /// it only with a non-empty value.
        /// </summary>
        private static string gammaValue_ = "2.00";
        private static string decimateCrop_ = "";

        /// <summary>
        /// As an auto-property this is null until loaded, unlike the string fields, which start as
        /// empty strings.
        /// </summary>
        public static string useHG
        {
            get; set;
        }
        /// <summary>
        /// This stays 0 until a resolution that parses as an integer is loaded. An invalid value
        /// leaves the previous number in place.
        /// </summary>
        private static int resolution_ = 0;

        public static int resolution
        {
            get
            {
                return resolution_;
            }
            set
            {
                resolution_ = value;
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
      get
      {
        return copies_;
      }
      set
      {
        copies_ = value;
      }
    }

    public static string filmDestination
    {
      get
      {
        return filmDestination_;
      }
      set
      {
        filmDestination_ = value;
      }
    }

    public static string smoothingType
    {
      get
      {
        return smoothingType_;
      }
      set
      {
        smoothingType_ = value;
      }
    }

    public static string magnificationType
    {
      get
      {
        return magnificationType_;
      }
      set
      {
        magnificationType_ = value;
      }
    }

    public static string orientation
    {
      get
      {
        return orientation_;
      }
      set
      {
        orientation_ = value;
      }
    }

    public static string filmSize
    {
      get
      {
        return filmSize_;
      }
      set
      {
        filmSize_ = value;
      }
    }

    public static string mediumType
    {
      get
      {
        return mediumType_;
      }
      set
      {
        mediumType_ = value;
      }
    }
    public static string aeTitle
    {
      get
      {
        return aeTitle_;
      }
      set
      {
        aeTitle_ = value;
      }
    }

    public static string port
    {
      get
      {
        return port_;
      }
      set
      {
        port_ = value;
      }
    }

    public static string servername
    {
      get
      {
        return server_;
      }
      set
      {
        server_ = value;
      }
    }

    public static string printerProfile
    {
      get
      {
        return printerProfile_;
      }
      set
      {
        printerProfile_ = value;
      }
    }

    /// <summary>
    /// Builds the print-job argument line from the current properties, leaving out each option
    /// whose property is empty. The words spoolmode and orientation are written as placeholders and
    /// replaced at the end, while inputDicomFile is returned as literal text.
    /// </summary>
    public static string MakePrintJobArgsLine()
    {
      // This starts as --nospool, and setting a medium type or a film destination clears it, so
      // the spoolmode placeholder then vanishes. For example, with printerProfile "P1" and only
      // orientation "PORTRAIT" set, the result is "-s -c printersCapacity --printer P1
      // inputDicomFile --nospool --layout 1 1  PORTRAIT  -l 1 1 -v -d".
      string print_mode = "--nospool";
      string args_line = "-s -c printersCapacity --printer " + DicomConfig.printerProfile +
                   " inputDicomFile spoolmode --layout 1 1 ";

      // The single magnification value feeds both the film and the image magnification options.
      if (DicomConfig.magnificationType != "")
      {
        args_line += " --magnification " + DicomConfig.magnificationType;
        args_line += " --img-magnification " + DicomConfig.magnificationType;
      }

      if (DicomConfig.decimateCrop != "")
      {
                // Only the exact strings CROP and DECIMATE add an option; any other non-empty
                // value adds nothing.
                if (DicomConfig.decimateCrop == "CROP")
                {
                    args_line += " --request-crop ";
                }
                else if (DicomConfig.decimateCrop == "DECIMATE")
                {
                    args_line += " --request-decimate ";
                }
      }
            args_line += " orientation ";
      if (DicomConfig.filmSize != "")
      {
        args_line += " --filmsize " + DicomConfig.filmSize;
      }

      if (DicomConfig.mediumType != "")
      {
        // Medium type is the only value wrapped in quotes, so it may hold spaces; the other values
        // are appended as they are.
        args_line += " --medium-type \"" + DicomConfig.mediumType + "\"";
        print_mode = "";
      }
      if (DicomConfig.filmDestination != "")
      {
        args_line += " --destination " + DicomConfig.filmDestination;
        print_mode = "";
      }
      if (DicomConfig.smoothingType != "")
      {
        args_line += " --smoothing " + DicomConfig.smoothingType;
      }

      args_line += " -l 1 1 -v -d";

      args_line = args_line.Replace("spoolmode", print_mode);
      // This replaces every occurrence of "orientation", not just the placeholder, so a value
      // elsewhere in the line containing that word would also change. An empty orientation
      // removes the placeholder.
      args_line = args_line.Replace("orientation", DicomConfig.orientation);
      return args_line;
    }

    /// <summary>
    /// Builds the print-SCU argument line from a wildcard for SP_*.dcm files in the shared data
    /// folder, the printer profile and an optional copy count, and it always ends with
    /// --monochrome1. With copies "2", for example, the line ends "--print  --copies 2
    /// --monochrome1".
    /// </summary>
    private static string MakePrintArgsLine()
    {
            // The short (8.3) path form keeps the spaces in the folder name out of the argument
            // line, and the quotes keep its \ as it is.
            string diretorio_dicom = _util.ToShortPathName(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)+ "\\Dorneza Software\\DicomStudio\\Dcmprint");

      string args_line = "-v \"" + diretorio_dicom + "\\SP_*.dcm\" +d -c printersCapacity +p --printer " + DicomConfig.printerProfile + " --print ";

      if (DicomConfig.copies != "")
      {
        args_line += " --copies " + DicomConfig.copies;
      }
      args_line += " --monochrome1";

      return args_line;
    }

    /// <summary>
    /// Reads the configuration file and fills the properties, returning false only when an
    /// exception is raised, after reporting it. A missing element makes the indexer return null, so
    /// reading its InnerText throws and the load fails. A file with no configurations element
    /// returns true and changes nothing.
    /// </summary>
    public static bool LoadXMLConfigs()
    {
      try
      {
            string myDocumentsPath = _util.ToShortPathName(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\Dcmprint");
            string filepath = myDocumentsPath + @"\configs\DicomConfig.xml";
        XmlDocument doc = new XmlDocument();
        doc.Load(filepath);
        XmlNodeList nodes;
        nodes = doc.GetElementsByTagName("configurations");
        // Each configurations element overwrites the same static properties, so when there are
        // several elements the last one wins.
        for (int i = 0; i < nodes.Count; i++)
        {
          printerProfile = nodes[i]["printerProfile"].InnerText;
          aeTitle = nodes[i]["printerAETitle"].InnerText;
          servername = nodes[i]["serverName"].InnerText;
          port = nodes[i]["port"].InnerText;
          orientation = nodes[i]["orientation"].InnerText;
          filmSize = nodes[i]["filmSize"].InnerText;
                    decimateCrop = nodes[i]["decimateCrop"].InnerText;
          if (filmSize != "")
          {
            string size = filmSize;

            // The film size is taken as WIDTHxHEIGHT with an uppercase "X" and a "CM" or "IN"
            // suffix. For example "35X43CM" gives 350 x 430 mm, and "14X17IN" gives 355.6 x 431.8
            // mm; "8_5INX11IN" reads 8.5 x 11 in. The A sizes have no such form.
            if (size == "A4")
            {
              filmWidthmm = 210;
              filmHeightmm = 297;
            }
            else if (size == "A3")
            {
              filmWidthmm = 297;
              filmHeightmm = 420;
            }
            else if (size.Contains("CM"))
            {
              size = size.Replace("CM", "");
              // A size with no X gives a one-element array, so reading index 1 throws and the load
              // ends in the catch below. A non-numeric part throws from float.Parse in the same
              // way.
              string[] width_height = size.Split('X');
              // Commas become dots and parsing uses the en culture, so "24,5X30,5CM" gives 245 x
              // 305 mm whatever the machine's locale.
              filmWidthmm = float.Parse(width_height[0].Replace(',', '.'), System.Globalization.CultureInfo.GetCultureInfo("en")) * 10;
              filmHeightmm = float.Parse(width_height[1].Replace(',', '.'), System.Globalization.CultureInfo.GetCultureInfo("en")) * 10;
              
            }
            else
            {
              // Any size that is not A4, A3 or a CM size lands here and is read as inches.
              size = size.Replace("IN", "").Replace('_', '.');
              string[] width_height = size.Split('X');
              filmWidthmm = float.Parse(width_height[0].Replace(',', '.'), System.Globalization.CultureInfo.GetCultureInfo("en")) * 25.4f;
              filmHeightmm = float.Parse(width_height[1].Replace(',', '.'), System.Globalization.CultureInfo.GetCultureInfo("en")) * 25.4f;
             
            }
          }
          filmDestination = nodes[i]["filmDestination"].InnerText;
          mediumType = nodes[i]["mediumType"].InnerText;
          magnificationType = nodes[i]["magnification"].InnerText;
          smoothingType = nodes[i]["smoothingType"].InnerText;
          copies = nodes[i]["copies"].InnerText;
          if (nodes[i]["gammaValue"].InnerText != "")
          {
            // Commas are turned into dots, so "2,20" is stored as "2.20".
            gammaValue = nodes[i]["gammaValue"].InnerText.Replace(',', '.');
          }
          useHG = nodes[i]["useHG"].InnerText;
          int resulta = 0;
          

          // A bad resolution is reported but does not stop the load. The resolution keeps its old
          // value and the method still returns true.
          if (Int32.TryParse(nodes[i]["resolution"].InnerText, out resulta))
          {
            resolution = resulta;
          }
          else { 
            Workflow.ErrorBox(null,"Erro de Configuração", "Resolução Dicom com valor inválido");
          }

          // Both lines are built last because both builders read the properties assigned above in
          // this iteration.
          comandLinePrintJob = DicomConfig.MakePrintJobArgsLine();
          commandLinePrintSCU = DicomConfig.MakePrintArgsLine();
         }
      }
      catch (Exception ex)
      {
        // Properties assigned before the failure keep their new values, because nothing is rolled
        // back.
        Workflow.ErrorBox(ex, "Erro de Arquivo", "Erro ao ler configurações Dicom.");
        return false;
      }
      return true;
    }

    
  }
}
