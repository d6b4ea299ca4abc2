/*
 * Starts the application: once the license check passes it shows a splash, loads the XML configs,
 * applies the configured culture to the thread, creates the data folders and registers TWAIN, then
 * runs the main form. Exceptions from the main form are sent to Sentry through the RavenClient and
 * shown in an error box; exceptions during startup are sent and rethrown.
 */
using DeployLX.Licensing.v5;
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SharpRaven;

namespace DICOMPrintStudio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]
        static void Main()
        {
            // Release tags each captured exception with the product version.
            RavenClient sentry = new RavenClient("https://PUBLIC_KEY@sentry.example/PROJECT_ID")
            {
                Release = Application.ProductVersion
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseHelper license = new LicenseHelper();

            // When the check fails, Main returns and the application ends without opening a form.
            if (license.Check(false))
            {
                try
                {
                    //Displays the splash screen
                    SplashForm formSplash = new SplashForm();
                    formSplash.DesktopLocation = new System.Drawing.Point(300, 300);
                    formSplash.Show();
                    
                    //Loads the Configuration XML File and the modality configs.
                    if (!Config.LoadXMLConfigs())
                    {
                        // Environment.Exit ends the process at once with code 0, open splash
                        // included.
                        Environment.Exit(0);
                    }
                    
                    if (!DicomConfig.LoadXMLConfigs())
                    {
                        Environment.Exit(0);
                    }

                    //Setup do diretórios de trabalho
                    CultureInfo cultureInfo =
                        new CultureInfo(Config.SwLanguage);

                    // Both cultures are set before the main form exists, so DataFormat and
                    // resource lookups on this thread use the configured language.
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    // Stores the culture's canonical name back, so a name given as pt-br is kept
                    // as pt-BR.
                    Config.SwLanguage = cultureInfo.Name;
                    Setup setup = new Setup();
                    setup.criaPastasDeDados();
                    
                    //Registro para usar a TWAIN
                    Vintasoft.Twain.TwainGlobalSettings dotwain = new Vintasoft.Twain.TwainGlobalSettings();
                    dotwain.Register("Example Company", "user@mail.example", "TWAIN_REGISTRATION_CODE");

                    //Closes Splash
                    Application.DoEvents();

                    // DoEvents lets the splash paint first; the pause keeps it visible for a
                    // second before disposal.
                    Thread.Sleep(1000);
                    formSplash.Dispose();
                                        
                    //Application start
                    try
                    {
                        Application.Run(new frmMainForm());
                    }
                    catch (Exception ex)
                    {
                        sentry.CaptureException(ex);
                        Workflow.ErrorBox(ex, "Falha Geral ",
                        "Falha geral na aplicação. \n ");
                    }
                }
                catch (Exception ex)
                {
                    sentry.CaptureException(ex);
                    throw ex;
                }
            }
        }
    }
}
