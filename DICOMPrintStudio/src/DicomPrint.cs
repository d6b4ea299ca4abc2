/*
 * Runs a DICOM film print as a chain of external command-line tools, driven by `print`: echo the
 * printer, turn a grayscale JPEG into DICOM, convert that to raw pixel data, build a stored print
 * job, then send it. Each tool is started hidden, its standard output and error lines go to a
 * per-tool handler, and the process is killed after a per-step timeout or when `CancelPrint` is
 * set. All steps and handlers share the string `echoResult`, and the first step that sets it to
 * `"nok"` stops every later step. `printFilesPath` and the open `dcmPrintLog` writer are also
 * shared, so the log must be open before any step or handler runs. Settings come from an XML file
 * at construction, and argument lines come from text files under the print folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using DICOMPrintStudio.Resources;
using System.Xml;
using System.Globalization;
using System.Threading;
using System.Drawing;

namespace DICOMPrintStudio
{
    

    public class DicomPrint
    {
        /// <summary>
        /// Holds two command-line switch strings as instance fields; nothing else in this class
        /// reads them.
        /// </summary>
        private class printOptions
        {
            public string sessionPrint = "--session-print";
            public string monochrome1 = "--monochrome1";
        }

        
        
        #region events

        /// <summary>
        /// Raised once for every non-null output or error line of any tool this class starts. It
        /// fires on the thread that reads the process streams, not on the UI thread.
        /// </summary>
        public event OutputEventHandler OutputReceived;

        public delegate void OutputEventHandler(object sendingProcess, EventArgsForCommand e);

        #endregion
        /// <summary>
        /// The caller must set this before calling `print`, which dereferences it to build its
        /// delegates and to update progress.
        /// </summary>
        public DICOMPrintStudio.Forms.FormPrintStatus frmPrintStatus;
        
        private int resolution_;
        public int resolution
        {
            get { return resolution_; }
            set { resolution_ = value; }
        }

        /// <summary>
        /// Defaults to empty and is filled by `loadCurrentConfiguration`; the input file path is
        /// the one exception and is set by the constructor.
        /// </summary>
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
        /// <summary>
        /// Polled by each step's wait loop. Once it is true, the next poll kills the running tool,
        /// shows a timeout message and sets `echoResult` to `"nok"`. Within this class it is only
        /// read in those loops.
        /// </summary>
        public bool CancelPrint = false;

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

        private Forms.FormDCMLog frmDCMLog;

        /// <summary>
        /// Holds the standard input of the most recently started tool; each step overwrites it.
        /// </summary>
        private StreamWriter stdIn;
      

        /*  private process variables   */
        private string default_dcmpsprt_args = "";
        private string default_dcmprscu_args = "";
        /// <summary>
        /// Set by the output handlers to the offending line or a fixed text, and appended to the
        /// failure message boxes that steps show after their tool exits.
        /// </summary>
        private string errorMessage = "";

        /* Variáveis que armazenam o caminho para os arquivos recém criados após as conversões */
        public string monochromeGrayscaleDcm = "";
        public string monochromeRawDcm = "";
        /// <summary>
        /// Shared pipeline status. `print` sets it to `"success"` at start, and any step, handler
        /// or precondition check may set it to `"nok"`. `print` tests it before every step.
        /// </summary>
        public string echoResult = "Sucesso!";
        private string commandLinePrintSCU;
        private string commandLinePrintJob;
        private StreamWriter dcmPrintLog;

        /// <summary>
        /// Sets up the print folder and loads settings. The order matters, because
        /// `loadCurrentConfiguration` builds its XML path from `printFilesPath`.
        /// </summary>
        public DicomPrint()
        {
            // Seta as variáveis que determinam caminho onde eh o executável e o caminho para a imagem seguindo o parâmetro passado na linha de comando
            string printPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\Dcmprint";
            printFilesPath = _util.ToShortPathName(printPath);
            // This is the same monochraw.dcm path that `Convert2RawDcm` writes and
            // `CommandLinePrintJob` substitutes for `inputDicomFile`.
            inputDicomFile_ = printFilesPath + "\\monochraw.dcm";
            loadCurrentConfiguration();
        }

        /// <summary>
        /// Folder holding the tool executables, the configs subfolder, the input JPEG and every
        /// intermediate file. It is a fixed subfolder of the common application data folder, in
        /// short path form.
        /// </summary>
        public string printFilesPath;

        private System.Threading.ManualResetEvent m_processExited = new System.Threading.ManualResetEvent(false);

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

        /// <summary>
        /// Runs the full print pipeline for the image already placed at `imageGrayscale.jpg`. The
        /// `imgFile` argument is not read here. Progress goes 20, 40, 50, 70 and then 100 as each
        /// step passes, and a failure reveals the status form.
        /// </summary>
        public void print(string imgFile)
        {
            // Both cultures are set on the calling thread so that resource messages and number
            // formatting follow the configured language. `CalculatePixelSpacing` relies on this
            // when it replaces commas.
            CultureInfo cultureInfo = new CultureInfo(Config.SwLanguage);
            System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
            System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
            try
            {
                echoResult = "success";
                // Clears the previous job's `.dcm` and `.job` files and empties `index.dat` before
                // anything new is written.
                deletePrintJobFiles();
                // The log is overwritten on each run, and it must be open before the first tool
                // starts because every output handler writes to it.
                dcmPrintLog = new StreamWriter(printFilesPath + "\\configs\\dcmPrintLog.txt");
                dcmPrintLog.WriteLine(" PRINT LOG \n");
                // Both argument lines are read before the echo. A `"nok"` they leave behind still
                // stops every later step, because `SendEcho` only ever sets `"nok"` and never
                // resets it.
                CommandLinePrintJob();
                CommandLinePrintSCU();

                // These delegates let the status form be hidden, updated and shown through
                // `Invoke`, which runs them on the form's own thread.
                ndStaus = new NotificationDelegate(this.frmPrintStatus.NotifyDicomPrintStatus);
                makeVisible = new MakeVisibleDelegate(frmPrintStatus.MakeVisible);
                hide = new HideDelegate(this.frmPrintStatus.Hide);

                frmPrintStatus.Invoke(hide);

                // Filled by `Convert2RawDcm` with the raw file path, or `"erro"` on timeout, and
                // then substituted for `imgName` in the print job arguments.
                string imgMonoRaw = "";
                // Part 0: Echo. Make a simple send a ECHO SCU
                SendEcho(aeTitle, servername, port);

                // Each block below runs only while no earlier step failed. A step's own failure
                // takes priority, and the file check then confirms the step's output is on disk.
                if (echoResult != "nok")
                {
                    frmPrintStatus.progress = 20;
                    frmPrintStatus.Invoke(this.ndStaus);
                    Convert2Dicom();
                    // Even if Convert2Dicom saw no error line, the next step is blocked unless
                    // monochrome.dcm actually exists; a failure the step reported stays.
                    if (echoResult != "nok") echoResult = checkNextPreconditions(1);
                }

                if (echoResult != "nok")
                {
                    frmPrintStatus.progress = 40;
                    frmPrintStatus.Invoke(this.ndStaus);
                    imgMonoRaw = Convert2RawDcm();
                    if (echoResult != "nok") echoResult = checkNextPreconditions(2);
                }
                if (echoResult != "nok")
                {
                    frmPrintStatus.progress = 50;
                    frmPrintStatus.Invoke(this.ndStaus);
                    CreatePrintJob("IHERESTRICTED", imgMonoRaw, commandLinePrintJob);
                    if (echoResult != "nok") echoResult = checkNextPreconditions(3);
                }

                if (echoResult != "nok")
                {
                    // With `useHG` other than `"1"`, the `HG*.dcm` image written by the print job
                    // step is replaced by the raw file before sending.
                    if (DicomConfig.useHG != "1")
                    {
                        ChangeDcmFile();
                    }
                    
                    frmPrintStatus.progress = 70;
                    frmPrintStatus.Invoke(this.ndStaus);
                    // The print tool's line already names the SP_*.dcm stored print files that
                    // the print job step writes into the same folder.
                    printSCU("IHERESTRICTED", printFilesPath + "\\SP_*.dcm", commandLinePrintSCU);
                }


                if (echoResult != "nok")
                {
                    frmPrintStatus.progress = 100;
                    frmPrintStatus.Invoke(this.ndStaus);

                    
                }

                // On failure the status form is notified twice: once through `Invoke` on its own
                // thread, and once directly on the calling thread. After that it is made visible.
                if (echoResult == "nok")
                {
                    frmPrintStatus.Invoke(this.ndStaus);
                    frmPrintStatus.NotifyDicomPrintStatus();
                    frmPrintStatus.Invoke(this.makeVisible);
                }
            }
            catch (Exception error)
            {
                // Any exception escaping a step lands here. The log is closed, an error box is
                // shown, and the status form is notified and shown.
                if(dcmPrintLog != null)
                {
                    dcmPrintLog.Close();
                }
                Workflow.ErrorBox(error, DICOMPrintStudio.Resources.Mensagens.FalhaImprimir, DICOMPrintStudio.Resources.Mensagens.FalhaImprimir);
                // The delegates are not set yet when the log could not be opened.
                frmPrintStatus.Invoke(new NotificationDelegate(this.frmPrintStatus.NotifyDicomPrintStatus));
                frmPrintStatus.NotifyDicomPrintStatus();
                frmPrintStatus.Invoke(new MakeVisibleDelegate(frmPrintStatus.MakeVisible));
            }

            

            // Progress is reset to 0 whether the run succeeded or failed.
            frmPrintStatus.progress = 0;
            if (dcmPrintLog != null)
            {
                dcmPrintLog.Close();
            }

        }

        //Se retornar nok, notIfyDicomtatus mostra o erro e contrutas getMessage
        private string checkNextPreconditions(int step)
        {
            // Returns `"nok"` after showing a message when the file expected after the given step
            // is missing. It returns `"success"` when the file exists, or for any step number
            // without a case. Step 0 checks the path that `Convert2Dicom` stored, and steps 1 and
            // 2 check fixed names in the print folder.
            switch (step)
            {
                case 0:
                    if (!File.Exists(monochromeGrayscaleDcm))
                    {
                        MessageBox.Show(Mensagens.NaoFoiEncontradoArquivoEscalaCinza);
                        return "nok";
                    }
                    break;

                case 1:
                    if (!File.Exists(printFilesPath + "\\monochrome.dcm"))
                    {
                        MessageBox.Show(Mensagens.NaoFoiEncontradoArquivoDCMMono);
                        return "nok";
                    }
                    break;

                case 2:
                    if (!File.Exists(printFilesPath + "\\monochraw.dcm"))
                    {
                        MessageBox.Show(Mensagens.NaoFoiEncontradoArquivoBrutoDCM);
                        return "nok";
                    }
                    break;

                // Step 3 passes when at least one file matches `HG*.dcm`, which is the image file
                // the print job tool is expected to create.
                case 3:
                    if (!Directory.EnumerateFiles(printFilesPath, "HG*.dcm").Any())
                    {
                        MessageBox.Show(Mensagens.FalhaImpressaoFaltaHG);
                        return "nok";
                    }
                    break;
            }

            return "success";
        }

        /// <summary>
        /// Swaps the first `HG*.dcm` file for the raw DICOM file under the same name, so the stored
        /// print job points at the raw data. With no HG file, indexing `hgFiles[0]` throws, and the
        /// catch marks the run `"nok"`.
        /// </summary>
        private void ChangeDcmFile()
        {
            try
            {
                string[] hgFiles = Directory.GetFiles(printFilesPath, "HG*.dcm");
                string getfilename = Path.GetFileName(hgFiles[0]);
                //Remove the HG file on the dcmPrint folder
                File.Delete(printFilesPath + "\\" + getfilename);
                //Rename the raw file with the HG document name
                File.Move(printFilesPath + "\\monochraw.dcm", printFilesPath + "\\" + getfilename);
            }
            catch (Exception error)
            {
                Workflow.ErrorBox(error, "Failure when modifying dcm file /n Possible cause: missing HG file", "Print Failure. \n "); 
                echoResult = "nok";
            }
        }

        /// <summary>
        /// Builds the print job argument line. A non-empty first line of `PrintJobArgs.txt` wins
        /// over the line generated from `DicomConfig`. If the file itself is missing, the
        /// constructor throws, the catch runs, and no fallback applies.
        /// </summary>
        private void CommandLinePrintJob()
        {
            try
            {
                // The generated line is stored on `DicomConfig` even when the file's line ends up
                // being used instead.
                DicomConfig.comandLinePrintJob = DicomConfig.MakePrintJobArgsLine();
                StreamReader comandFile = new StreamReader(printFilesPath + "\\configs\\PrintJobArgs.txt");
                commandLinePrintJob = comandFile.ReadLine();

                if (commandLinePrintJob == "" || commandLinePrintJob == null)
                {
                    commandLinePrintJob = DicomConfig.comandLinePrintJob;
                }

                // Each literal token is replaced by a quoted path. For example, `-c
                // printersCapacity inputDicomFile imgName` becomes `-c
                // "<folder>\configs\printersCapacity.cfg" "<folder>\monochraw.dcm" imgName`. The
                // `imgName` token is left for `CreatePrintJob` to fill.
                commandLinePrintJob = commandLinePrintJob.Replace("printersCapacity", QuoteArgument(printFilesPath + "\\configs\\printersCapacity.cfg"));
                commandLinePrintJob = commandLinePrintJob.Replace("inputDicomFile", QuoteArgument(printFilesPath + "\\monochraw.dcm"));
                comandFile.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show("Failure when accessing configuration file \n" + error.Message, "Falha de Impressão");
                echoResult = "nok";
            }
        }

        /// <summary>
        /// Same scheme as `CommandLinePrintJob` for the print-sending tool, but it reads
        /// `PrintSCUArgs.txt`, falls back to `DicomConfig.commandLinePrintSCU`, and replaces only
        /// the `printersCapacity` token.
        /// </summary>
        private void CommandLinePrintSCU()
        {
            try
            {
                StreamReader comandFile = new StreamReader(printFilesPath + "\\configs\\PrintSCUArgs.txt");
                commandLinePrintSCU = comandFile.ReadLine();

                if (commandLinePrintSCU == "" || commandLinePrintSCU == null)
                {
                    commandLinePrintSCU = DicomConfig.commandLinePrintSCU;
                }

                commandLinePrintSCU = commandLinePrintSCU.Replace("printersCapacity", QuoteArgument(printFilesPath + "\\configs\\printersCapacity.cfg"));
                comandFile.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show("Failure when accessing configuration file \n" + error.Message, "Falha de Impressão");
                echoResult = "nok";
            }
        }

        /// <summary>
        /// Removes every `*.dcm` and `*.job` file directly in the print folder and truncates
        /// `index.dat`. A failure shows an error box but does not change `echoResult`, so the
        /// pipeline continues.
        /// </summary>
        public void deletePrintJobFiles()
        {
            try
            {
                string[] dcmInputFile = Directory.GetFiles(printFilesPath, "*.dcm");
                string[] jobInputFile = Directory.GetFiles(printFilesPath, "*.job");

                File.WriteAllText(printFilesPath + "\\index.dat", String.Empty);
                foreach (string filePath in dcmInputFile)
                {
                    File.Delete(filePath);
                }

                foreach (string filePath in jobInputFile)
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception error)
            {
                Workflow.ErrorBox(error, "Falha de impressão", "Failure when deleting Files!");
            }
        }

        /// <summary>
        /// Wraps a value in double quotes after removing any quotes inside it, so a path with
        /// spaces stays one argument. A null value becomes an empty quoted argument `""`, and `a"b`
        /// becomes `"ab"`.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }

        /// <summary>
        /// Checks that the printer answers a DICOM echo by running `echoscu.exe` with the called AE
        /// title, host and port. Failure is detected from output lines through
        /// `EchoScuProcessOutputDataReceived`, from a 60 second timeout, or from cancellation.
        /// </summary>
        public void SendEcho(string aet, string server, string port)
        {
            Process p = new Process();
            Stopwatch stopWatch = new Stopwatch();

            try
            {

                p.StartInfo.FileName = printFilesPath + "\\echoscu.exe";
                p.StartInfo.Arguments = " -v" + " -aec " + QuoteArgument(aet) + " " + QuoteArgument(server) + " " + QuoteArgument(port);
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.OutputDataReceived += EchoScuProcessOutputDataReceived;
                p.ErrorDataReceived += EchoScuProcessOutputDataReceived;
                p.Start();
                stdIn = p.StandardInput;
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();

                // The loop below spins without sleeping until the tool exits, checking elapsed
                // seconds and `CancelPrint` on each pass.
                InicializarCronometro(stopWatch);
                while (!p.HasExited)
                {
                    if( (TempoDecorrido(stopWatch)) > 60 || CancelPrint)
                    {
                        p.OutputDataReceived -= EchoScuProcessOutputDataReceived;
                        p.ErrorDataReceived -= EchoScuProcessOutputDataReceived;
                        KillTheProcess(p, "Timeout no comando echo!", stopWatch);
                        MessageBox.Show("Timeout no comando echo!");
                        echoResult = "nok";
                        return;
                    }
                }
                // WaitForExit with no timeout also waits for the output handlers, so the tool's
                // last lines are read before its result is checked.
                p.WaitForExit();
                // The stopwatch keeps running after exit. The empty loop below holds until 7
                // seconds have passed since the start, so an echo finishing in 2 seconds still
                // waits about 5 more.
                p.Close();

                //To wait until it stop receive outputdata
                do
                {
                } while (TempoDecorrido(stopWatch) < 7);

                // The message below shows whenever `echoResult` is `"nok"` at this point,
                // including a `"nok"` set before the echo started.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                if (echoResult == "nok")
                {
                    MessageBox.Show(Mensagens.ImpressoraNaoEncontrada);
                }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                Workflow.ErrorBox(ex, "Falha de impressão", Mensagens.TentativaEnviarEchoFracassada);

                if (!p.HasExited)
                {
                    KillTheProcess(p, Mensagens.TentativaEnviarEchoFracassada + " " + ex.Message, stopWatch);
                }
            }
        }


        /// <summary>
        /// Converts `imageGrayscale.jpg` into `monochrome.dcm`. It uses `img2dcm.exe` when present,
        /// otherwise `printscu.exe` with an `image2dcm` first argument. Output lines go through
        /// `Process_OutputDataReceived`, and the timeout is 60 seconds.
        /// </summary>
        public void Convert2Dicom()
        {
            Process p = new Process();
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** DICOMIZING ****");
                dcmPrintLog.WriteLine("");

                // Short path names keep the arguments free of spaces; the quotes keep their \.
                string imagePath = _util.ToShortPathName(printFilesPath) + "\\imageGrayscale.jpg";

                string img2dcmPath = _util.ToShortPathName(printFilesPath) + "\\monochrome.dcm";

                // Recorded so that precondition step 0 can check the same short path.
                monochromeGrayscaleDcm = img2dcmPath;

                if (File.Exists(printFilesPath + "\\img2dcm.exe"))
                {
                    p.StartInfo.FileName = printFilesPath + "\\img2dcm.exe";
                }
                else
                {
                    p.StartInfo.FileName = printFilesPath + "\\printscu.exe";
                }
                

                // Outside HG mode, the Pixel Spacing element `(0028,0030)` is set from the JPEG's
                // DPI and the `-dp` option is added. In HG mode both are omitted.
                if (DicomConfig.useHG != "1")
                {
                    // Reading the bytes first means the Image is built from memory rather than
                    // kept open on the file. `Img` is disposed only after the arguments are built.
                    Image Img = Image.FromStream(new MemoryStream(File.ReadAllBytes(imagePath)));
                    string pixelSpacing = CalculatePixelSpacing(Img);


                    if (File.Exists(printFilesPath + "\\img2dcm.exe"))
                    {
                        p.StartInfo.Arguments = " -i JPEG " + QuoteArgument(imagePath) + " " + QuoteArgument(img2dcmPath) + " -dp +i2 +i1 -d -v" + " -k " + QuoteArgument("0028,0030=" + pixelSpacing) + " -vlp -k PatientName=Print^Page";
                    }
                    else
                    {
                        p.StartInfo.Arguments = " image2dcm -i JPEG " + QuoteArgument(imagePath) + " " + QuoteArgument(img2dcmPath) + " -dp +i2 +i1 -d -v" + " -k " + QuoteArgument("0028,0030=" + pixelSpacing) + " -vlp -k PatientName=Print^Page";
                    }
                    Img.Dispose();
                }
                else
                {
                    if (File.Exists(printFilesPath + "\\img2dcm.exe"))
                    {
                        p.StartInfo.Arguments = " -i JPEG " + QuoteArgument(imagePath) + " " + QuoteArgument(img2dcmPath) + " +i2 +i1 -d -v" + " -vlp -k PatientName=Print^Page";
                    }
                    else
                    {
                        p.StartInfo.Arguments = " image2dcm -i JPEG " + QuoteArgument(imagePath) + " " + QuoteArgument(img2dcmPath) + " +i2 +i1 -d -v" + " -vlp -k PatientName=Print^Page";
                    }
                }
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.OutputDataReceived += Process_OutputDataReceived;
                p.ErrorDataReceived += Process_OutputDataReceived;
                p.Start();
                stdIn = p.StandardInput;
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();


                InicializarCronometro(stopWatch);
                while (!p.HasExited)
                {
                    if ((TempoDecorrido(stopWatch)) > 60 || CancelPrint)
                    {
                        p.OutputDataReceived -= Process_OutputDataReceived;
                        p.ErrorDataReceived -= Process_OutputDataReceived;
                        KillTheProcess(p, Mensagens.TimeoutConversaoDicom, stopWatch);
                        MessageBox.Show(Mensagens.TimeoutConversaoDicom);
                        echoResult = "nok";
                        return;
                    }
                }
                // As in `SendEcho`, `WaitForExit` lets the handlers finish before `echoResult` is
                // read. Unlike the echo step, there is no extra fixed wait here.
                p.WaitForExit();
                p.Close();
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                if (echoResult == "nok")
                {
                    MessageBox.Show(Mensagens.FalhaConversaoDicom + "\n" + errorMessage);

                }
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                Workflow.ErrorBox(ex, "Falha de impressão", Mensagens.FalhaCriacaoArquivoDicom);
                dcmPrintLog.WriteLine(" \n **** DICOMIZE Error: " + ex.Message + "**** \n");

                if (!p.HasExited)
                {
                    KillTheProcess(p, Mensagens.FalhaConversaoDicom, stopWatch);
                }
            }
        }

        /// <summary>
        /// Converts `monochrome.dcm` to `monochraw.dcm` with `gdcmconv --raw`, using a 60 second
        /// timeout. It returns the raw path on normal exit or after an exception, and `"erro"` on
        /// timeout or cancellation.
        /// </summary>
        public string Convert2RawDcm()
        {
            string raw_datafile_path = "";
            Process p = new Process();
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** CONVERT TO RAW ****");
                dcmPrintLog.WriteLine("");

                string img2dcmPath = printFilesPath + "\\monochrome.dcm";
                raw_datafile_path = printFilesPath + "\\monochraw.dcm";

                p.StartInfo.FileName = printFilesPath + "\\gdcmconv.exe";
                p.StartInfo.Arguments = " --raw -V " + QuoteArgument(img2dcmPath) + " " + QuoteArgument(raw_datafile_path);
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.OutputDataReceived += Process_RawDcmOutputDataReceived;
                p.ErrorDataReceived += Process_RawDcmOutputDataReceived;
                p.Start();
                stdIn = p.StandardInput;
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();

                InicializarCronometro(stopWatch);
                while (!p.HasExited)
                {
                    if ((TempoDecorrido(stopWatch)) > 60 || CancelPrint)
                    {
                        p.OutputDataReceived -= Process_RawDcmOutputDataReceived;
                        p.ErrorDataReceived -= Process_RawDcmOutputDataReceived;
                        KillTheProcess(p, Mensagens.TimeoutConversaoArquivoRaw, stopWatch);
                        MessageBox.Show(Mensagens.TimeoutConversaoArquivoRaw);
                        echoResult = "nok";
                        // This value is what `print` would pass as `imgName`, but the raw step's
                        // `"nok"` already stops the print job step.
                        return "erro";
                    }
                }
                p.WaitForExit();
                p.Close();
                if (echoResult == "nok")
                {
                    MessageBox.Show("Falha ao converter para raw file. \n" + errorMessage);
                }

                return raw_datafile_path;
            }
            catch (Exception ex)
            {
                echoResult = "nok";
                Workflow.ErrorBox(ex, "Falha de impressão", Mensagens.FalhaConversaoArquivoRaw);
                dcmPrintLog.WriteLine(" \n **** Convert to raw Error: " + ex.Message + "**** \n");

                if (!p.HasExited)        
                 {
                     KillTheProcess(p, Mensagens.FalhaConversaoArquivoRaw + " \n" + ex.Message, stopWatch);
                 }
            }
            // Reached only through the catch. If the log write threw before the path was assigned,
            // the method returns an empty string.
            return raw_datafile_path;
        }

        /// <summary>
        /// Creates the stored print job files with `dcmpsprt.exe`, or with `printscu.exe` and a
        /// `dcmpsprt` first argument. Every `imgName` token in the argument line is replaced by
        /// `imgName`, and the timeout is 240 seconds.
        /// </summary>
        public void CreatePrintJob(string printerName, string imgName, string argList)
        {
            Process p = new Process();
            Stopwatch stopWatch = new Stopwatch();


            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** PRINT JOB ****");
                dcmPrintLog.WriteLine("");


                // The same fallback pattern as the other steps: a standalone executable when
                // present, otherwise the combined tool with a subcommand word placed before the
                // arguments.
                if (File.Exists(printFilesPath + "\\dcmpsprt.exe"))
                {        
                        p.StartInfo.FileName = printFilesPath + "\\dcmpsprt.exe";
                        p.StartInfo.Arguments = " " + argList.Replace("imgName", imgName);
                }
                else
                {
                    p.StartInfo.FileName = printFilesPath + "\\printscu.exe";
                    p.StartInfo.Arguments = " dcmpsprt " + argList.Replace("imgName", imgName);
                }
                

                 p.StartInfo.UseShellExecute = false;
                 p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                 p.StartInfo.CreateNoWindow = true; 
                 p.StartInfo.RedirectStandardInput = true;
                 p.StartInfo.RedirectStandardError = true;
                 p.StartInfo.RedirectStandardOutput = true;
                 p.OutputDataReceived += ProcessCreatePrintJobOutputDataReceived;
                 p.ErrorDataReceived += ProcessCreatePrintJobOutputDataReceived;
                 p.Start();
                 stdIn = p.StandardInput;
                 p.BeginOutputReadLine();
                 p.BeginErrorReadLine();


                 InicializarCronometro(stopWatch);
                 while (!p.HasExited)
                 {
                     if ((TempoDecorrido(stopWatch)) > 240 || CancelPrint)
                     {
                         p.OutputDataReceived -= ProcessCreatePrintJobOutputDataReceived;
                         p.ErrorDataReceived -= ProcessCreatePrintJobOutputDataReceived;
                         KillTheProcess(p, Mensagens.TimeutCriacaoPrintJob, stopWatch);
                         MessageBox.Show(Mensagens.TimeutCriacaoPrintJob);
                         echoResult = "nok";
                         return;
                     }
                 }
                 p.WaitForExit();
                 p.Close();
                if (echoResult == "nok")
                {
                    MessageBox.Show(Mensagens.FalhaCriacaoPrintJob + " \n" + errorMessage);
                }

            }
            catch (Exception ex)
            {
                echoResult = "nok";
                Workflow.ErrorBox(ex, "Falha de impressão", Mensagens.FalhaCriacaoPrintJob);
                dcmPrintLog.WriteLine(" \n **** Print job Error: " + ex.Message + "**** \n");

                if (!p.HasExited)
                {
                    KillTheProcess(p, Mensagens.FalhaCriacaoPrintJob + " \n" + ex.Message, stopWatch);
                }
            }
        }

        /// <summary>
        /// Sends the stored print job to the printer with `dcmprscu.exe`, or with `printscu.exe`
        /// and a `dcmprscu` first argument. The argument line is used as given, and the timeout of
        /// 250 seconds is the longest of the steps.
        /// </summary>
        public void printSCU(string printerName, string storedPrintFile, string argList)
        {
            Process p = new Process();
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                dcmPrintLog.WriteLine("");
                dcmPrintLog.WriteLine("**** DICOM PRINT ****");
                dcmPrintLog.WriteLine("");

                if (File.Exists(printFilesPath + "\\dcmprscu.exe"))
                {
                    p.StartInfo.FileName = printFilesPath + "\\dcmprscu.exe";
                    p.StartInfo.Arguments = " " + argList;
                }
                else
                {
                    p.StartInfo.FileName = printFilesPath + "\\printscu.exe";
                    p.StartInfo.Arguments = " dcmprscu " + argList;
                }
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.OutputDataReceived += Process_OutputPrintDataReceived;
                p.ErrorDataReceived += Process_OutputPrintDataReceived;
                p.Start();
                stdIn = p.StandardInput;
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();


                InicializarCronometro(stopWatch);
                while (!p.HasExited)
                {
                    if ((TempoDecorrido(stopWatch)) > 250 || CancelPrint)
                    {
                        p.OutputDataReceived -= Process_OutputPrintDataReceived;
                        p.ErrorDataReceived -= Process_OutputPrintDataReceived;
                        KillTheProcess(p, Mensagens.TimeoutImpressao, stopWatch);
                        MessageBox.Show(Mensagens.TimeoutImpressao);
                        echoResult = "nok";
                        return;
                    }
                }
                p.WaitForExit();

                p.Close();
                if (echoResult == "nok")
                {
                    MessageBox.Show("Falha ao imprimir. \n" + errorMessage);
                }

            }
            catch (Exception ex)
            {
                echoResult = "nok";
                Workflow.ErrorBox(ex, "Falha de impressão", "Falha ao imprimir!");
                dcmPrintLog.WriteLine(" \n **** Print Error: " + ex.Message + "**** \n");

                if (!p.HasExited)
                {
                    KillTheProcess(p, ex.Message, stopWatch);
                }
            }
        }

        #region Event Handlers
        //the dcmprscu write in some consoles error output,
        //dcmpsprt writes in others.

        private void Process_OutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // A null `Data` marks the end of a stream, so nothing is logged or raised for it. The
            // same holds in every handler below.
            if (outLine.Data == null)
            {
                return;
            }

            // Handlers run on the stream reader threads while the starting method polls
            // `HasExited`. The shared fields are read only after `WaitForExit` or inside the
            // timeout branch.
            string strOutput = null;
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception)
            {
            }

            // Matching is done on an upper-cased copy, so `error:` and `Error:` at the start of a
            // line both count.
            strOutput = outLine.Data.ToUpper();
            if (strOutput.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if ((strOutput.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:")))
            {
                errorMessage = "It is not a dicom file";
                echoResult = "nok";
            }

            // Subscribers receive the original line, not the upper-cased copy.
            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        /// <summary>
        /// Handles the sending tool's lines. The checks run in order and do not stop at the first
        /// match, so the last matching check decides `errorMessage`. For example, a line containing
        /// both `FAILED` and `UNABLE TO SELECT PRINTER` ends with the fixed text about
        /// `printersCapacity`.
        /// </summary>
        private void Process_OutputPrintDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (outLine.Data == null)
            {
                return;
            }
            string strOutput = null;

            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }
            strOutput = outLine.Data.ToUpper();

            

            // A line starting with `FAILED` also passes the `Contains` check below, and both set
            // the same raw line.
            if (strOutput.Contains("NO STORED PRINT FILES SPECIFIED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }
            if (strOutput.StartsWith("FAILED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }
            if (strOutput.Contains("FAILED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (strOutput.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if (strOutput.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:"))
            {
                errorMessage = "I/O SUSPENSION OR PREMATURE END OF STREAM:";
                echoResult = "nok";
            }

            // These fixed messages replace the tool's own line with one that names the file
            // involved.
            if (strOutput.Contains("UNABLE TO SELECT PRINTER"))
            {
                errorMessage = "UNABLE TO SELECT PRINTER IN printersCapacity";
                echoResult = "nok";
            }
            
            if (strOutput.Contains("CAN'T OPEN CONFIGURATION FILE"))
            {
                errorMessage = "CAN'T OPEN CONFIGURATION FILE: printersCapacity.cfg";
                echoResult = "nok";

            }

            if (strOutput.Contains("UNABLE TO LOCATE IMAGE FILE IN DATABASE"))
            {
                errorMessage = "UNABLE TO LOCATE IMAGE FILE IN DATABASE index.dat";
                echoResult = "nok";
            }

            // This text also contains `FAILED`, so the earlier check already set the same raw
            // line. This check repeats it.
            if (strOutput.Contains("PRINTER COMMUNICATION FAILED, UNABLE TO PRINT"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        /// <summary>
        /// Handles `gdcmconv` lines with the same two checks as `Process_OutputDataReceived`, but
        /// the stream error is reported as an invalid DICOM file.
        /// </summary>
        private void Process_RawDcmOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            if (outLine.Data == null)
            {
                return;
            }

            string strOutput = null;
            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }
            strOutput = outLine.Data.ToUpper();
            if (strOutput.StartsWith("ERROR:"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if ((strOutput.Contains("I/O SUSPENSION OR PREMATURE END OF STREAM:")))
            {
                errorMessage = "NOT A VALID DICOM FILE";
                echoResult = "nok";
            }

            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        /// <summary>
        /// Echo lines count as failures when they contain `FAILED`, `ERROR` or `REJECTED` anywhere,
        /// not only at the start. A line such as `Association Rejected` therefore marks the echo
        /// `"nok"`.
        /// </summary>
        private void EchoScuProcessOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string strOutput = "";

            if (outLine.Data == null)
            {
                return;
            }

            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }
            strOutput = outLine.Data.ToUpper();
            if (strOutput.Contains("FAILED") || strOutput.Contains("ERROR") || strOutput.Contains("REJECTED"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";

            }

            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        /// <summary>
        /// Print job lines fail on `FAILED` or `ERROR` anywhere in the upper-cased text. The raw
        /// line becomes `errorMessage`.
        /// </summary>
        private void ProcessCreatePrintJobOutputDataReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string strOutput = "";

            if (outLine.Data == null)
            {
                return;
            }

            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }
            strOutput = outLine.Data.ToUpper();
            if (strOutput.Contains("FAILED") || strOutput.Contains("ERROR"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        /// <summary>
        /// Uses the same rule as the print job handler: `FAILED` or `ERROR` anywhere marks `"nok"`
        /// and keeps the raw line.
        /// </summary>
        private void Process_OutputConvertReceived(object sendingProcess, DataReceivedEventArgs outLine)
        {
            string strOutput = "";

            if (outLine.Data == null)
            {
                return;
            }

            try
            {
                dcmPrintLog.WriteLine(outLine.Data);
            }
            catch (Exception) { }
            strOutput = outLine.Data.ToUpper();
            if (strOutput.Contains("FAILED") || strOutput.Contains("ERROR"))
            {
                errorMessage = outLine.Data;
                echoResult = "nok";
            }

            if ((OutputReceived != null))
            {
                EventArgsForCommand evDataReceived = new EventArgsForCommand();
                evDataReceived.OutputData = outLine.Data;
                OutputReceived(this, evDataReceived);
            }
        }

        #endregion

        private bool VerifyFields()
        {
            return true;
        }

        /// <summary>
        /// Converts the image's DPI to millimetres per pixel, since an inch is 25.4 mm. At 96 DPI
        /// on both axes it gives `0.26458\0.26458`, and at 300 DPI it gives `0.08467\0.08467`. The
        /// backslash is the DICOM multi-value separator.
        /// </summary>
        protected string CalculatePixelSpacing(Image originalImage)
        {
            double milimeterPerPixelX = 0, milimeterPerPixelY = 0;

            milimeterPerPixelX = (25.4 / originalImage.HorizontalResolution);
            milimeterPerPixelY = (25.4 / originalImage.VerticalResolution);
            // Five decimals are kept. Commas are swapped for points because a culture with a comma
            // decimal separator would otherwise produce `0,26458`.
            return (String.Format("{0:0.00000}", milimeterPerPixelX) + "\\" + String.Format("{0:0.00000}", milimeterPerPixelY)).Replace(',', '.');
        }

        /// <summary>
        /// Reads printer and film settings from `configs\DicomConfig.xml` into the properties. Any
        /// load or parse failure shows an error box and leaves the remaining properties at their
        /// earlier values.
        /// </summary>
        public void loadCurrentConfiguration()
        {
            try
            {
                string xmlFile = printFilesPath + "\\configs\\DicomConfig.xml";
                XmlDocument xmlConfig = new XmlDocument();
                xmlConfig.Load(xmlFile);

                // Each `configurations` element overwrites the values from the previous one, so
                // the last element wins.
                XmlNodeList xmlNodeRecord = xmlConfig.GetElementsByTagName("configurations");
                // A missing child element makes the indexer return null and `InnerText` throw.
                // Properties assigned before that element keep their new values.
                for (int i = 0; i < xmlNodeRecord.Count; i++)
                {
                    //Server information
                    printerProfile = xmlNodeRecord[i]["printerProfile"].InnerText;
                    aeTitle = xmlNodeRecord[i]["printerAETitle"].InnerText;
                    servername = xmlNodeRecord[i]["serverName"].InnerText;
                    port = xmlNodeRecord[i]["port"].InnerText;
                    orientation = xmlNodeRecord[i]["orientation"].InnerText;
                    filmSize = xmlNodeRecord[i]["filmSize"].InnerText;
                    filmDestination = xmlNodeRecord[i]["filmDestination"].InnerText;
                    mediumType = xmlNodeRecord[i]["mediumType"].InnerText;
                    magnificationType = xmlNodeRecord[i]["magnification"].InnerText;
                    smoothingType = xmlNodeRecord[i]["smoothingType"].InnerText;
                    copies = xmlNodeRecord[i]["copies"].InnerText;
                    decimateCrop = xmlNodeRecord[i]["decimateCrop"].InnerText;
                    // A non-numeric value throws here, and the catch reports it. `resolution` is
                    // the last property assigned, so all the others are set by then.
                    resolution = Int32.Parse(xmlNodeRecord[i]["resolution"].InnerText);
                }
            }

            catch (Exception error)
            {
                Workflow.ErrorBox(error, "Falha de impressão", "Failure when loading Dicom Configuration");
            }

        }
        #region kill the process
        /// <summary>
        /// Stopping and then starting a `Stopwatch` resumes it rather than resetting it. Each step
        /// therefore passes a fresh `Stopwatch`, so timing counts from zero.
        /// </summary>
        public void InicializarCronometro(Stopwatch stopWatch)
        {
            PararCronometro(stopWatch);
            stopWatch.Start();
        }

        public void PararCronometro(Stopwatch stopWatch)
        {
            if(stopWatch != null)
            {
                stopWatch.Stop();
            }
            
        }

        /// <summary>
        /// Returns whole and fractional seconds, for example 1.5 after one and a half seconds,
        /// which the timeouts compare against limits such as 60 or 240.
        /// </summary>
        public double TempoDecorrido(Stopwatch stopWatch)
        {
            var time = stopWatch.Elapsed;
            return time.TotalSeconds;
        }

        /// <summary>
        /// Kills the tool, writes the message to the print log unless it is empty, and stops the
        /// stopwatch. The log must already be open when this is called.
        /// </summary>
        public void KillTheProcess(Process exeProcess, string logMessage, Stopwatch stopWatch)
        {
            if(exeProcess != null)
            {
                exeProcess.Kill();
            }
            
            if(logMessage != "")
            {
                dcmPrintLog.WriteLine(logMessage);
            }
            

            PararCronometro(stopWatch);
            
        }
        #endregion
        #region Process delegates
        /// <summary>
        /// These fields are assigned in `print` from the status form and then passed to
        /// `frmPrintStatus.Invoke`.
        /// </summary>
        public delegate void MakeVisibleDelegate();
        MakeVisibleDelegate makeVisible;

        public delegate void HideDelegate();
        HideDelegate hide;

        //notification to show message about process
        public delegate void NotificationDelegate();
        /// <summary>
        /// Bound to the form's `NotifyDicomPrintStatus`. It is invoked after each progress change
        /// and again when the run fails.
        /// </summary>
        NotificationDelegate ndStaus;
        #endregion
    }
}
