/*
 * Prints a rendered JPEG to a DICOM film printer by running a chain of external command-line tools
 * kept in one working folder. print loads DicomConfig settings, takes the orientation from
 * outputImage.jpg, rescales it to 320 pixels per inch, clears earlier .dcm and .job files, builds
 * argument lines and echoes the printer. It then runs grayscale conversion, DICOM encoding, raw
 * conversion, print-job creation and the print SCU, each reading the file the last one wrote.
 * Every tool runs hidden and is polled against a timeout and CancelPrint. Its output handler logs
 * each line, sets the shared echoResult and errorMessage on failure and raises OutputReceived.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;
using Westwind.Utilities.Configuration;

namespace print
{
    /// <summary>
    /// Stage methods pass results to each other through instance fields (echoResult, errorMessage,
    /// dcmPrintLog, stdIn) and fixed file names in printFilesPath, not through return values;
    /// Convert2RawDcm is the one stage whose return value print uses.
    /// </summary>
    class DicomPrint
    {
        /// <summary>
        /// Win32 GetShortPathName: writes the 8.3 short form of an existing path into shortPath,
        /// whose capacity is passed as shortPathLength. It returns the length of the result, the
        /// needed buffer size when the buffer is too small, or zero on failure.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)]
            string path,
            [MarshalAs(UnmanagedType.LPTStr)]
            StringBuilder shortPath,
            int shortPathLength
        );

        private string configPrinterName_ = "";
        private string inputDicomFile_ = "";
        private string aeTitle_ = "";
        private string server_ = "";
        private string port_ = "";
        private string printerProfile_ = "";
        private string orientation_ = "";
        private string filmSize_ = "";
        private string filmDestination_ = "";
        private string layout_ = "";
        private string copies_ = "";
        private string mediumType_ = "";
        private string priority_ = "";
        private string smoothingType_ = "";
        private string magnificationType_ = "";
        private string decimateCrop_ = "";
        private string default_dcmpsprt_args = "";
        private string default_dcmprscu_args = "";
        /// <summary>
        /// Text of the last failure line or fixed message set by an output handler; the stage
        /// methods append it to their error message boxes.
        /// </summary>
        string errorMessage = "";
        /// <summary>
        /// Run status shared by every stage. print sets it to "success" before the pipeline; output
        /// handlers, timeouts and catch blocks set it to "nok"; print stops at the first stage that
        /// leaves "nok". Callers read it after print returns.
        /// </summary>
        public string echoResult = "Sucesso!";

        public delegate void OutputEventHandler(object sendingProcess, EventArgsForCommand e);

        /// <summary>
        /// Backing delegate for OutputReceived; the output handlers call it with each non-null line
        /// of tool output, on the thread that delivered the line.
        /// </summary>
        private OutputEventHandler outputReceived;

        /// <summary>
        /// Adds and removes with a compare-and-swap loop, so handlers can subscribe from any thread
        /// without a lock. The loop retries until no other thread has changed outputReceived in
        /// between.
        /// </summary>
        public event OutputEventHandler OutputReceived
        {
            add
            {
                OutputEventHandler expected;
                OutputEventHandler found = outputReceived;
                do
                {
                    expected = found;
                    OutputEventHandler updated = (OutputEventHandler)System.Delegate.Combine(expected, value);
                    // CompareExchange returns what outputReceived held. If that is still expected,
                    // updated was stored and the loop ends; otherwise found is the newer value to
                    // combine with on the next pass.
                    found = System.Threading.Interlocked.CompareExchange(ref outputReceived, updated, expected);
                }
                while (found != expected);
            }
            remove
            {
                OutputEventHandler expected;
                OutputEventHandler found = outputReceived;
                do
                {
                    expected = found;
                    OutputEventHandler updated = (OutputEventHandler)System.Delegate.Remove(expected, value);
                    found = System.Threading.Interlocked.CompareExchange(ref outputReceived, updated, expected);
                }
                while (found != expected);
            }
        }

        /// <summary>
        /// Standard input of the most recently started tool; each stage overwrites it.
        /// </summary>
        System.IO.StreamWriter stdIn;
        /// <summary>
        /// Read on every pass of each stage's wait loop; setting it true from another thread makes
        /// the running stage kill its tool and mark the run "nok".
        /// </summary>
        public bool CancelPrint = false;
        /// <summary>
        /// dcmprscu argument line, filled by CommandLinePrintSCU before the stages run.
        /// </summary>
        string commandLinePrintSCU;
        /// <summary>
        /// dcmpsprt argument line, filled by CommandLinePrintJob; the imgName token in it is
        /// replaced later by CreatePrintJob.
        /// </summary>
        string commandLinePrintJob;
        /// <summary>
        /// Log for one print run, opened by print and closed at its end. Stage methods and handlers
        /// write to it, so it must be open while any tool runs; the handlers ignore write errors,
        /// the stage methods do not.
        /// </summary>
        private System.IO.StreamWriter dcmPrintLog;
        private System.Threading.ManualResetEvent m_processExited = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Working folder holding the tool executables, the configs subfolder and all intermediate
        /// files; every path in the class is built from it.
        /// </summary>
        public string printFilesPath;

        public delegate void MakeVisibleDelegate();
        private MakeVisibleDelegate makeVisible;
        public delegate void HideDelegate();
        private HideDelegate hide;
        public delegate void NotificationDelegate();
        private NotificationDelegate ndStaus;

        /// <summary>
        /// Sets printFilesPath to a fixed subfolder of the machine-wide application data folder
        /// (CommonApplicationData) and points inputDicomFile_ at monochraw.dcm there, the file
        /// Convert2RawDcm writes.
        /// </summary>
        public DicomPrint()
        {
            printFilesPath = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData)
                + @"\Dorneza Software\Dorneza Studio\Dcmprint";

            inputDicomFile_ = printFilesPath + @"\monochraw.dcm";
        }

        private class printOptions
        {
            public string sessionPrint = "--session-print";
            public string monochrome1 = "--monochrome1";
        }

        public string copies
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

        public string filmDestination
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

        public string smoothingType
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

        public string magnificationType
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

        public string decimateCrop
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

        public string orientation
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

        public string filmSize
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

        public string mediumType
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

        public string aeTitle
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

        public string port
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

        public string servername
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

        public string printerProfile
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

        public string layout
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

        public void loadConfigs()
        {
            //Carregar configurações
            aeTitle = DicomConfig.aeTitle;
            servername = DicomConfig.servername;
            port = DicomConfig.port;
            printerProfile_ = DicomConfig.printerProfile;
            orientation = DicomConfig.orientation;
            filmSize = DicomConfig.filmSize;
            filmDestination = DicomConfig.filmDestination;
            layout = DicomConfig.layout;
            copies_ = DicomConfig.copies;
            mediumType_ = DicomConfig.mediumType;
            smoothingType_ = DicomConfig.smoothingType;
            magnificationType_ = DicomConfig.magnificationType;
            decimateCrop_ = DicomConfig.decimateCrop;
        }

        public void print(string imgFile)
        {
            try
            {
                // Runs first, so each print starts from the stored settings; the orientation
                // loaded here is overwritten just below.
                loadConfigs();

                //Determinar orientção pela imagem   
                orientation = Orientation(printFilesPath+ @"\outputImage.jpg");
                DicomConfig.orientation = "--" + orientation;
                // Without outputImage.jpg there is nothing to print, and the tempPrint.jpg of an
                // earlier print must not be sent again.
                if (orientation == "error")
                {
                    System.IO.File.WriteAllText(printFilesPath + @"\configs\dcmPrintLog.txt", " PRINT LOG \n\n" + printFilesPath + @"\outputImage.jpg" + " not found.\n");
                    return;
                }

                //Resize da imagem
                ResizeImage(@printFilesPath + @"\outputImage.jpg");

                // Resets the status left by an earlier print, or the initial "Sucesso!", so only
                // this run's failures stop it.
                echoResult = "success";
                //Deletar dados antigos
                deletePrintJobFiles();

                //Abrir o log
                dcmPrintLog = new StreamWriter(printFilesPath + @"\configs\dcmPrintLog.txt");
                dcmPrintLog.WriteLine(" PRINT LOG \n");

                //set comandline
                CommandLinePrintJob();
                CommandLinePrintSCU();

                //Enviar Echo
                string rawImage = "";
                // The echo has no file check: it fails only when its output contains FAILED, ERROR
                // or REJECTED, when it times out or is cancelled, or when it throws.
                SendEcho(aeTitle, servername, port);
               
                // Each stage runs only while echoResult is not "nok". The stage itself may set
                // "nok" from the tool's output; only when it did not does checkNextPreconditions
                // set the result from its own file check, so a stage that reported an error stops
                // the print even if it wrote its output file.
                if (echoResult != "nok")
                {
                    //Converter para GrayScale
                    Convert2GrayScale(imgFile);
                    if (echoResult != "nok") echoResult = checkNextPreconditions(0);
                }

                if (echoResult != "nok")
                {
                    //Converter para Dicom
                    Convert2Dicom();
                    if (echoResult != "nok") echoResult = checkNextPreconditions(1);
                }

                if (echoResult != "nok")
                {
                    //Converter para Raw
                    rawImage = Convert2RawDcm();
                    if (echoResult != "nok") echoResult = checkNextPreconditions(2);
                }

                if (echoResult != "nok")
                {
                    //Enviar print-job
                    CreatePrintJob("IHERESTRICTED", rawImage, commandLinePrintJob);
                    if (echoResult != "nok") echoResult = checkNextPreconditions(3);
                }

                if (echoResult != "nok")
                {
                    //se for HG mudar nome
                    if (DicomConfig.useHG == "1") ChangeDcmFile();
                    //Enviar print-scu
                    printSCU("IHERESTRICTED", printFilesPath + @"\SP_*.dcm", commandLinePrintSCU);
                }

                // Reached only when no exception escaped a stage; the catch closes the log
                // otherwise.
                dcmPrintLog.Close();
            }
            catch (Exception error)
            {
                // Any exception escaping a stage marks the run failed and is shown to the user;
                // the log is closed only if it was opened.
                echoResult = "nok";
                if (dcmPrintLog != null) dcmPrintLog.Close();
                MessageBox.Show("Falha ao imprimir. \n" + error.Message);
            }
        }

        /// <summary>
        /// Decides from pixel dimensions: 1200 by 800 gives "landscape", 800 by 1200 gives
        /// "portrait", and equal sides count as landscape. A missing file returns "error"; a decode
        /// failure returns "".
        /// </summary>
        private string Orientation(string filename)
        {
            Image newImage;
            string myOrientation = "";
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    // The bytes are read into memory first, so the file handle is closed at once
                    // and GDI+ does not keep the file locked while the image lives.
                    newImage = Image.FromStream(new MemoryStream(System.IO.File.ReadAllBytes(filename)));
                }
                else
                {
                    return "error";
                }

                if (newImage.Width >= newImage.Height)
                {
                    myOrientation = "landscape";
                }
                else
                {
                    myOrientation = "portrait";
                }

                return myOrientation;
            }
            catch (Exception)
            {
                if (dcmPrintLog != null) dcmPrintLog.Close();
                return myOrientation;
            }
        }

        /// <summary>
        /// Resamples to 320 pixels per inch while keeping the physical size. Example: 1000 x 800
        /// pixels at 96 dpi is 10.417 x 8.333 inches, so the new bitmap is 3333 x 2666 pixels and
        /// the image is drawn into it as 264.58 x 211.67 mm. The result is saved as tempPrint.jpg
        /// and returned; a missing file gives null, and a failure returns whatever bitmap had been
        /// created by then.
        /// </summary>
        public Bitmap ResizeImage(string filename)
        {
            Bitmap resizedImage = null;
            try
            {
                Image img;
                if (System.IO.File.Exists(filename))
                {
                    img = Image.FromStream(new MemoryStream(System.IO.File.ReadAllBytes(filename)));
                }
                else
                {
                    return resizedImage;
                }
                float newResolution = 320f;
                // Physical size comes from the image's stored horizontal and vertical DPI, so
                // images with different DPI but the same pixel count get different output sizes.
                float oldWidthInInch = img.Width / img.HorizontalResolution;
                float oldHeightInInch = img.Height / img.VerticalResolution;
                float newWidthInMillimetres = oldWidthInInch * 25.4f;
                float newHeightInMillimetres = oldHeightInInch * 25.4f;
                // The casts truncate, so a fractional pixel is dropped: 3333.33 becomes 3333.
                resizedImage = new Bitmap((int)(newResolution * oldWidthInInch), (int)(newResolution * oldHeightInInch));
                resizedImage.SetResolution(newResolution, newResolution);
                using (System.Drawing.Graphics graphics = Graphics.FromImage(resizedImage))
                {
                    // Drawing in millimetres on a 320 dpi bitmap makes GDI+ scale the source to
                    // its original physical size, which fills the new bitmap.
                    graphics.PageUnit = GraphicsUnit.Millimeter;
                    graphics.DrawImage(img,
                        0,
                        0,
                        newWidthInMillimetres,
                        newHeightInMillimetres);
                    // Overwrites any earlier tempPrint.jpg; the using block closes the stream, so
                    // the JPEG is complete on disk before its density is written.
                    using (Stream tempPrint = System.IO.File.Create(printFilesPath + @"\tempPrint.jpg")) resizedImage.Save(tempPrint, ImageFormat.Jpeg);
                    // GDI+ under Mono writes no density into the JPEG: the 320 pixels per inch are written after.
                    OpenCvImage.CvImageMetadata.CvImageMetadata.UpdateMetadada(printFilesPath + @"\tempPrint.jpg", new OpenCvImage.CvImageMetadata.Resolution { x = (short)newResolution, y = (short)newResolution });
                    graphics.Dispose();

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                return resizedImage;
            }
            catch (Exception) { return resizedImage; }
        }

        /// <summary>
        /// Checks that the file a stage should have written exists: step 0 needs
        /// imageGrayscale.jpg, 1 monochrome.dcm, 2 monochraw.dcm, and 3 at least one HG*.dcm. It
        /// returns "nok" when the file is missing and "success" otherwise, also for any other step
        /// number.
        /// </summary>
        private string checkNextPreconditions(int step)
        {
            switch (step)
            {
                case 0:
                    if (!System.IO.File.Exists(printFilesPath + @"\imageGrayscale.jpg"))
                    {
                        return "nok";
                    }
                    break;
                case 1:
                    if (!System.IO.File.Exists(printFilesPath + @"\monochrome.dcm"))
                    {
                        return "nok";
                    }
                    break;
                case 2:
                    if (!System.IO.File.Exists(printFilesPath + @"\monochraw.dcm"))
                    {
                        return "nok";
                    }
                    break;
                case 3:
                    // Any stops at the first match, so the enumeration reads only as far as one
                    // HG*.dcm file.
                    bool existPrintFile = System.IO.Directory.EnumerateFiles(printFilesPath, "HG*.dcm").Any();
                    if (!existPrintFile)
                    {
                        return "nok";
                    }
                    break;
            }
            return "success";
        }

        /// <summary>
        /// Takes the first HG*.dcm in the order GetFiles returns, deletes it and moves
        /// monochraw.dcm to that name, so a file with that HG name now holds the raw image. With no
        /// HG file, HGfile[0] throws and the run becomes "nok"; checkNextPreconditions(3) has
        /// already required one.
        /// </summary>
        private void ChangeDcmFile()
        {
            //mudar o nome do arquivo HG*.dcm
            try
            {
                string[] HGfile = System.IO.Directory.GetFiles(printFilesPath, "HG*.dcm");
                string HGFileName = System.IO.Path.GetFileName(HGfile[0]);
                System.IO.File.Delete(printFilesPath + @"\" + HGFileName);
                // File.Move fails when the target exists, so the delete has to come first.
                System.IO.File.Move(printFilesPath + @"\monochraw.dcm", printFilesPath + @"\" + HGFileName);
            }
            catch (Exception) { echoResult = "nok"; }
        }

        /// <summary>
        /// Builds the dcmpsprt line. The first line of configs\PrintJobArgs.txt wins; an empty or
        /// missing first line falls back to the line DicomConfig.MakePrintJobArgsLine generates,
        /// which is also stored in DicomConfig.comandLinePrintJob. The printersCapacity and
        /// inputDicomFile placeholders are then replaced by quoted paths. A missing args file
        /// throws and sets "nok".
        /// </summary>
        private void CommandLinePrintJob()
        {
            try
            {
                DicomConfig.comandLinePrintJob = DicomConfig.MakePrintJobArgsLine();
                StreamReader myArgsFile = new System.IO.StreamReader(printFilesPath + @"\configs\PrintJobArgs.txt");
                commandLinePrintJob = myArgsFile.ReadLine();
                if (commandLinePrintJob == "" || commandLinePrintJob == null)
                {
                    commandLinePrintJob = DicomConfig.comandLinePrintJob;
                }
                // Replace changes every occurrence of the word, even inside a longer token, so
                // other text in the args line must not contain it.
                commandLinePrintJob = commandLinePrintJob.Replace("printersCapacity", QuoteArgument(utilities.ToShortPathName(printFilesPath) + @"\configs\" + "printersCapacity.cfg"));
                commandLinePrintJob = commandLinePrintJob.Replace("inputDicomFile", QuoteArgument(utilities.ToShortPathName(printFilesPath) + @"\" + "monochraw.dcm"));
                myArgsFile.Close();
            }
            catch (Exception) { echoResult = "nok"; }
        }

        /// <summary>
        /// Same lookup for the dcmprscu line: the first line of configs\PrintSCUArgs.txt, else
        /// DicomConfig.commandLinePrintSCU. Only printersCapacity is replaced, and printSCU passes
        /// the result on unchanged.
        /// </summary>
        private void CommandLinePrintSCU()
        {
            try
            {
                StreamReader myArgsFile = new System.IO.StreamReader(printFilesPath + @"\configs\PrintSCUArgs.txt");
                commandLinePrintSCU = myArgsFile.ReadLine();
                if (commandLinePrintSCU == "" || commandLinePrintSCU == null)
                {
                    commandLinePrintSCU = DicomConfig.commandLinePrintSCU;
                }
                commandLinePrintSCU = commandLinePrintSCU.Replace("printersCapacity", QuoteArgument(utilities.ToShortPathName(printFilesPath) + @"\configs\" + "printersCapacity.cfg"));
                myArgsFile.Close();
            }
            catch (Exception) { echoResult = "nok"; }
        }

        /// <summary>
        /// Clears the working folder for a new run. It empties index.dat and deletes every .dcm and
        /// .job file directly in printFilesPath, not in subfolders; JPEGs are kept. Errors are
        /// swallowed, so a file that cannot be deleted stops the remaining deletions without any
        /// report.
        /// </summary>
        public void deletePrintJobFiles()
        {
            try
            {
                //Delete dcm list files
                string[] Dcmfiles = System.IO.Directory.GetFiles(printFilesPath, "*.dcm");
                string[] Jobfiles = System.IO.Directory.GetFiles(printFilesPath, "*.job");
                System.IO.File.WriteAllText(printFilesPath + @"\index.dat", string.Empty);

                foreach (string file in Dcmfiles)
                {
                    System.IO.File.Delete(file);
                }

                foreach (string file in Jobfiles)
                {
                    System.IO.File.Delete(file);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Wraps one argument in double quotes for Windows command-line parsing, where backslashes
        /// are literal unless they come before a quote. A run of n backslashes before a quote
        /// becomes 2n+1, and a run at the end becomes 2n before the closing quote. Examples: C:\a
        /// b\ becomes "C:\a b\\", and a\"b becomes "a\\\"b". Null or empty comes back unchanged,
        /// leaving that argument position empty.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    // Backslashes are only counted here, because how many to emit depends on the
                    // next character.
                    continue;
                }
                if (c == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }
                backslashes = 0;
                quoted.Append(c);
            }
            // A trailing run is doubled so the closing quote is not read as an escaped quote.
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        /// <summary>
        /// Runs echoscu.exe with -v and -aec set to the printer's AE title, then host and port, to
        /// check that the printer answers before any conversion. Success is just the absence of a
        /// failure: EchoScuProcessOutputDataReceived sets "nok" on matching output, and a 60 second
        /// timeout or CancelPrint kills the tool and returns without a message box.
        /// </summary>
        public void SendEcho(string aet, string server, string port)
        {
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                exeProcess.StartInfo.FileName = printFilesPath + @"\echoscu.exe";
                exeProcess.StartInfo.Arguments = " -v -aec " + QuoteArgument(aet) + " " + QuoteArgument(server) + " " + QuoteArgument(port);
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += EchoScuProcessOutputDataReceived;
                exeProcess.ErrorDataReceived += EchoScuProcessOutputDataReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                // Asynchronous reading starts right after Start; unread redirected output could
                // fill the pipe and stall the tool.
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                // Busy-polls HasExited; the elapsed time and CancelPrint are checked on every
                // pass.
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 60 || CancelPrint)
                    {
                        KillTheProcess(exeProcess, "Timeout no comando echo!", stopWatch);
                        echoResult = "nok";
                        return;
                    }
                }

                // WaitForExit without a timeout also waits until the redirected streams reach end
                // of file, so all handler calls for this tool are done before echoResult is read.
                exeProcess.WaitForExit();
                exeProcess.Close();
                if (echoResult == "nok") { MessageBox.Show("Não foi possível localizar a impressora. \n" + errorMessage); }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                // The kill message goes to dcmPrintLog, which print has opened before the echo.
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, "Tentativa de enviar echo fracassada " + ex.Message, stopWatch);
            }
        }

        /// <summary>
        /// Runs convert.exe with -type Grayscale and the gamma from DicomConfig.gammaValue on
        /// imgFile, writing imageGrayscale.jpg, named by its short path, in printFilesPath. Any
        /// output line containing FAILED or ERROR marks "nok"; a 60 second timeout or CancelPrint
        /// kills the tool.
        /// </summary>
        public void Convert2GrayScale(string imgFile)
        {
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();
            try
            {

                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** CONVERT TO GRAYSCALE ****");
                dcmPrintLog.WriteLine("");

                string imgGrayScale = utilities.ToShortPathName(printFilesPath) + @"\imageGrayscale.jpg";
               
                exeProcess.StartInfo.FileName = printFilesPath + @"\convert.exe";
                exeProcess.StartInfo.Arguments = " -verbose -type Grayscale -gamma " + QuoteArgument(DicomConfig.gammaValue) + " " + QuoteArgument(imgFile) + "  " + QuoteArgument(imgGrayScale);
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += Process_OutputConvertReceived;
                exeProcess.ErrorDataReceived += Process_OutputConvertReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 60 || CancelPrint)
                    {
                        // The handlers are detached before the kill, so lines still arriving from
                        // the dying tool can no longer change echoResult or errorMessage.
                        exeProcess.OutputDataReceived -= Process_OutputConvertReceived;
                        exeProcess.ErrorDataReceived -= Process_OutputConvertReceived;
                        KillTheProcess(exeProcess, "Timeout durante conversão de arquivo!", stopWatch);
                        echoResult = "nok";
                        return;
                    }
                }
                // With no timeout it also waits for the output handlers, so the tool's last
                // lines are read before its result is checked.
                exeProcess.WaitForExit();
                exeProcess.Close();
                GC.Collect();
                if (echoResult == "nok") { MessageBox.Show("Falha em conversão de arquivo. \n" + errorMessage); }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                dcmPrintLog.WriteLine(" \n **** Convert to grayscale Error: " + ex.Message + "**** \n");
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, "Convert grayscale Error: " + ex.Message, stopWatch);
            }
        }

        /// <summary>
        /// Runs printscu.exe with its image2dcm command to wrap imageGrayscale.jpg as
        /// monochrome.dcm with PatientName Print^Page. With useHG set to "1", it also sets Pixel
        /// Spacing (0028,0030) from the grayscale JPEG's DPI. Failures are recognised by
        /// Process_OutputDataReceived.
        /// </summary>
        public void Convert2Dicom()
        {
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();
            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** DICOMIZE ****");
                dcmPrintLog.WriteLine("");

                string imgGrayScale = utilities.ToShortPathName(printFilesPath) + @"\imageGrayscale.jpg";
                string monochrome1 = utilities.ToShortPathName(printFilesPath) + @"\monochrome.dcm";               
              
                exeProcess.StartInfo.FileName = printFilesPath + @"\printscu.exe";
               
                // The grayscale file is decoded in both branches, but its resolution is used only
                // for the spacing; a missing file throws into the catch and marks "nok".
                Image image = Image.FromStream(new MemoryStream(System.IO.File.ReadAllBytes(imgGrayScale)));
                if (DicomConfig.useHG == "1")
                {
                    string xtrasPixelSpacingCmd = CalculatePixelSpacing(image);
                    // For a 96 dpi JPEG the -k value is 0028,0030=0.26458\0.26458; QuoteArgument
                    // keeps that backslash single because no quote follows it.
                    exeProcess.StartInfo.Arguments = " image2dcm -i JPEG " + QuoteArgument(imgGrayScale) + " " + QuoteArgument(monochrome1) + " -dp +i2 +i1 -d -v -k " + QuoteArgument("0028,0030=" + xtrasPixelSpacingCmd) + " -vlp -k PatientName=Print^Page";
                }
                else
                {
                    exeProcess.StartInfo.Arguments = " image2dcm -i JPEG " + QuoteArgument(imgGrayScale) + " " + QuoteArgument(monochrome1) + " +i2 +i1 -d -v -vlp -k PatientName=Print^Page";
                }
                image.Dispose();
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += Process_OutputDataReceived;
                exeProcess.ErrorDataReceived += Process_OutputDataReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 60 || CancelPrint)
                    {
                        exeProcess.OutputDataReceived -= Process_OutputDataReceived;
                        exeProcess.ErrorDataReceived -= Process_OutputDataReceived;
                        KillTheProcess(exeProcess, "Timeout na conversão Dicom!", stopWatch);
                        echoResult = "nok";
                        return;
                    }
                }
                exeProcess.WaitForExit();
                exeProcess.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                if (echoResult == "nok") { MessageBox.Show("Falha na conversão Dicom. \n" + errorMessage); }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                dcmPrintLog.WriteLine(" \n **** DICOMIZE Error: " + ex.Message + "**** \n");
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, "Falha na conversão Dicom.", stopWatch);
            }
        }

        /// <summary>
        /// Runs gdcmconv.exe --raw on monochrome.dcm to write monochraw.dcm with uncompressed pixel
        /// data. It returns the short path of monochraw.dcm even when the output marked "nok",
        /// "erro" on timeout or cancel, and on an exception whatever rawFormatFile held when the
        /// exception was thrown.
        /// </summary>
        public string Convert2RawDcm()
        {
            string rawFormatFile = "";
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();
            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** CONVERT TO RAW ****");
                dcmPrintLog.WriteLine("");

                string monochrome1 = utilities.ToShortPathName(printFilesPath) + @"\monochrome.dcm";
                rawFormatFile = utilities.ToShortPathName(printFilesPath) + @"\monochraw.dcm";

                exeProcess.StartInfo.FileName = printFilesPath + @"\gdcmconv.exe";
                exeProcess.StartInfo.Arguments = " --raw -V " + QuoteArgument(monochrome1) + " " + QuoteArgument(rawFormatFile);
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += Process_RawDcmOutputDataReceived;
                exeProcess.ErrorDataReceived += Process_RawDcmOutputDataReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();
                
                InicializarCronometro(stopWatch);
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 60 || CancelPrint)
                    {
                        exeProcess.OutputDataReceived -= Process_RawDcmOutputDataReceived;
                        exeProcess.ErrorDataReceived -= Process_RawDcmOutputDataReceived;
                        KillTheProcess(exeProcess, "Timeout na conversão para raw file!", stopWatch);
                        echoResult = "nok";
                        return "erro";
                    }
                }
                exeProcess.WaitForExit();
                exeProcess.Close();
                if (echoResult == "nok") { MessageBox.Show("Falha ao converter para raw file. \n" + errorMessage); }
                return rawFormatFile;
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                dcmPrintLog.WriteLine(" \n **** Convert to raw Error: " + ex.Message + "**** \n");
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, "Falha ao converter para raw file \n" + ex.Message, stopWatch);
                return rawFormatFile;
            }
        }

        /// <summary>
        /// Runs printscu.exe dcmpsprt with the job argument line after replacing every imgName
        /// token with the imgName value, the raw file path. Output containing FAILED or ERROR marks
        /// "nok". The limit is 240 seconds, and a timeout also shows its own message box before
        /// returning.
        /// </summary>
        public void CreatePrintJob(string printerName, string imgName, string argList)
        {
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();
            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** PRINT JOB ****");
                dcmPrintLog.WriteLine("");

                exeProcess.StartInfo.FileName = printFilesPath + @"\printscu.exe";
                exeProcess.StartInfo.Arguments = " dcmpsprt " + argList.Replace("imgName", imgName);
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += ProcessCreatePrintJobOutputDataReceived;
                exeProcess.ErrorDataReceived += ProcessCreatePrintJobOutputDataReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 240 || CancelPrint)
                    {
                        exeProcess.OutputDataReceived -= ProcessCreatePrintJobOutputDataReceived;
                        exeProcess.ErrorDataReceived -= ProcessCreatePrintJobOutputDataReceived;
                        KillTheProcess(exeProcess, "Timeout na na criação de print job!", stopWatch);
                        MessageBox.Show("Timeout na na criação de print job!");
                        echoResult = "nok";
                        return;
                    }
                }
                exeProcess.WaitForExit();
                exeProcess.Close();
                if (echoResult == "nok") { MessageBox.Show("Falha na criação de print job. \n" + errorMessage); }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                dcmPrintLog.WriteLine(" \n **** Print job Error: " + ex.Message + "**** \n");
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, "Falha na criação de print job. \n" + ex.Message, stopWatch);
            }
        }


        /// <summary>
        /// Runs printscu.exe dcmprscu with argList as given, allowing 250 seconds. Its output
        /// handler checks for more error texts than any other stage, and a timeout shows a message
        /// box of its own.
        /// </summary>
        public void printSCU(string printerName, string storedPrintFile, string argList)
        {
            Process exeProcess = new Process();
            Stopwatch stopWatch = new Stopwatch();
            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** DICOM PRINT ****");
                dcmPrintLog.WriteLine("");

                exeProcess.StartInfo.FileName = printFilesPath + @"\printscu.exe";
                exeProcess.StartInfo.Arguments = " dcmprscu " + argList;
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                exeProcess.StartInfo.CreateNoWindow = true;
                exeProcess.StartInfo.RedirectStandardInput = true;
                exeProcess.StartInfo.RedirectStandardError = true;
                exeProcess.StartInfo.RedirectStandardOutput = true;
                exeProcess.OutputDataReceived += Process_OutputPrintDataReceived;
                exeProcess.ErrorDataReceived += Process_OutputPrintDataReceived;
                exeProcess.Start();
                stdIn = exeProcess.StandardInput;
                exeProcess.BeginOutputReadLine();
                exeProcess.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                while (!(exeProcess.HasExited))
                {
                    if (TempoDecorrido(stopWatch) > 250 || CancelPrint)
                    {
                        exeProcess.OutputDataReceived -= Process_OutputPrintDataReceived;
                        exeProcess.ErrorDataReceived -= Process_OutputPrintDataReceived;
                        KillTheProcess(exeProcess, "Timeout durante impressão!", stopWatch);
                        MessageBox.Show("Timeout durante Impressão");
                        echoResult = "nok";
                        return;
                    }
                }
                exeProcess.WaitForExit();
                exeProcess.Close();
               
                if (echoResult == "nok") { MessageBox.Show("Falha ao imprimir. \n" + errorMessage); }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                dcmPrintLog.WriteLine(" \n **** Print Error: " + ex.Message + "**** \n");
                if (!(exeProcess.HasExited)) KillTheProcess(exeProcess, ex.Message, stopWatch);
            }
        }

        /// <summary>
        /// Output handler for the image2dcm stage; a null Data marks end of stream and is ignored.
        /// A line starting with "ERROR:" becomes errorMessage, and the stream-error text replaces
        /// it with a fixed message. Either sets "nok", and every line is forwarded to
        /// OutputReceived.
        /// </summary>
        private void Process_OutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                // Log write errors are ignored, so a closed log cannot stop the status checks
                // below.
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            // Upper-casing makes every test case-insensitive: "error: x" and "Error: x" both match
            // "ERROR:".
            data = outLine.Data.ToUpper();
            if (data.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (data.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:"))
            {
                errorMessage = "Não é arquivo dicom";
                echoResult = "nok";
            }

            // Subscribers run on the output thread, not the caller's, so UI subscribers have to
            // marshal to their own thread.
            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Output handler for dcmprscu. The checks run in order, and each match overwrites
        /// errorMessage, so the last matching test sets the text. For example, "ERROR: unable to
        /// select printer X" first stores the line, then the fixed printersCapacity message. Any
        /// match sets "nok".
        /// </summary>
        private void Process_OutputPrintDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            data = outLine.Data.ToUpper();
            if (data.Contains("NO STORED PRINT FILES SPECIFIED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (data.StartsWith("FAILED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (data.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (data.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:"))
            {
                errorMessage = "Ocorreu um erro durante a impressão.";
                echoResult = "nok";
            }

            if (data.Contains("UNABLE TO SELECT PRINTER"))
            {
                errorMessage = "Não foi possível selecionar o modelo de impressora em printersCapacity:";
                echoResult = "nok";
            }

            if (data.Contains("CAN'T OPEN CONFIGURATION FILE"))
            {
                errorMessage = "Não foi possível abrir o arquivo de configuração: printersCapacity.cfg";
                echoResult = "nok";
            }

            if (data.Contains("UNABLE TO LOCATE IMAGE FILE IN DATABASE"))
            {
                errorMessage = "Não foi possível localizar imagem em index.dat";
                echoResult = "nok";
            }

            if (data.Contains("PRINTER COMMUNICATION FAILED, UNABLE TO PRINT"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Same tests as Process_OutputDataReceived, applied to gdcmconv output, with its own fixed
        /// message for the stream error.
        /// </summary>
        private void Process_RawDcmOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            data = outLine.Data.ToUpper();
            if (data.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (data.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:"))
            {
                errorMessage = "Não é um arquivo dicom válido";
                echoResult = "nok";
            }

            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Broader than the conversion handlers: FAILED, ERROR or REJECTED anywhere in a line, in
        /// any case, marks the echo "nok" and keeps that line as errorMessage.
        /// </summary>
        private void EchoScuProcessOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            data = outLine.Data.ToUpper();
            if (data.Contains("FAILED") || data.Contains("ERROR") || data.Contains("REJECTED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// FAILED or ERROR anywhere in a dcmpsprt line marks the job "nok"; the line becomes the
        /// errorMessage shown by CreatePrintJob's message box.
        /// </summary>
        private void ProcessCreatePrintJobOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            data = outLine.Data.ToUpper();
            if (data.Contains("FAILED") || data.Contains("ERROR"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        /// <summary>
        /// Same FAILED or ERROR rule as ProcessCreatePrintJobOutputDataReceived, applied to
        /// convert.exe output for the grayscale stage.
        /// </summary>
        private void Process_OutputConvertReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string data = "";
            if (outLine.Data == null)
            {
                return;
            }
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }

            data = outLine.Data.ToUpper();
            if (data.Contains("FAILED") || data.Contains("ERROR"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (outputReceived != null)
            {
                EventArgsForCommand eventArgs = new EventArgsForCommand();
                eventArgs.OutputData = outLine.Data;
                outputReceived(this, eventArgs);
            }
        }

        private bool VerifyFields()
        {
            return true;
        }

        /// <summary>
        /// Converts DPI to millimetres per pixel as 25.4 / dpi, horizontal value first, then
        /// vertical, joined by a backslash as DICOM multi-values are. For 96 dpi both ways, 25.4 /
        /// 96 = 0.2645833, giving 0.26458\0.26458 with five decimals kept.
        /// </summary>
        protected string CalculatePixelSpacing(Image originalImage)
        {
            double widthSpacing = 25.4 / originalImage.HorizontalResolution;
            double heightSpacing = 25.4 / originalImage.VerticalResolution;

            string xtraCommandLine = string.Format("{0:0.00000}", widthSpacing) + @"\" + string.Format("{0:0.00000}", heightSpacing);
            // string.Format uses the current culture, so a comma decimal separator such as 0,26458
            // is changed to the dot that DICOM decimal strings need.
            xtraCommandLine = xtraCommandLine.Replace(',', '.');

            return xtraCommandLine;
        }

        /// <summary>
        /// Stop followed by Start resumes rather than resets, so elapsed time starts at zero only
        /// because every stage passes in a new Stopwatch.
        /// </summary>
        public void InicializarCronometro(Stopwatch stopWatch)
        {
            PararCronometro(stopWatch);
            stopWatch.Start();
        }

        public void PararCronometro(Stopwatch stopWatch)
        {
            if (stopWatch != null)
                stopWatch.Stop();
        }

        /// <summary>
        /// Elapsed seconds as a double, compared with each stage's limit of 60, 240 or 250 seconds.
        /// </summary>
        public double TempoDecorrido(Stopwatch stopWatch)
        {
            return stopWatch.Elapsed.TotalSeconds;
        }

        /// <summary>
        /// Kills the tool, writes logMessage to dcmPrintLog unless it is empty, and stops the
        /// stopwatch; a non-empty message needs the log to be open.
        /// </summary>
        public void KillTheProcess(Process exeProcess, string logMessage, Stopwatch stopWatch)
        {
            if (exeProcess != null)
            {
                exeProcess.Kill();
            }
            if (logMessage != "")
            dcmPrintLog.WriteLine(logMessage);
            PararCronometro(stopWatch);
        }

        /// <summary>
        /// Carries one line of tool output to OutputReceived subscribers; OutputData can be set
        /// only from inside this assembly.
        /// </summary>
        public class EventArgsForCommand : EventArgs
        {
            private string outputData;

            public string OutputData
            {
                get
                {
                    return outputData;
                }
                internal set
                {
                    outputData = value;
                }
            }
        }
    }
}
