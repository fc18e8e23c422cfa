/*
 * Starts a Windows Forms application and, before showing FormMain, runs Startup to fill Statiche's
 * shared static fields: the executable's folder, data and settings paths under the user's local
 * application data folder, a loaded extraction archive, and a licence flag.
 */
using System;
using System.Windows.Forms;

namespace LottoBrain
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Startup();

            Application.Run(new FormMain());
        }

        private static void Startup()
        {
            // The trailing backslash lets file names be appended directly to this path.
            Statiche.ExecutionPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\";
            Statiche.DBFileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\LottoBrain\archivio_lotto.txt";

            Statiche.archivio = new BrinoLio.ArchivioEstrazioni(Statiche.DBFileName, true);
            Statiche.archivio.CaricaArchivioNuovo(null);

            Statiche.configFileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\LottoBrain\settings.xml";

            try
            {
                var activation = new GestoreLicenzeBL.Activation(Statiche.configFileName, Statiche.uniqueSoftwareId);
                
                if (activation.CheckAttivazione())
                {
                    Statiche.licenziato = true;
                }
            }
            catch {
                // Any exception from activation counts as unlicensed; a false CheckAttivazione
                // result also leaves the default false.
                Statiche.licenziato = false;
            }
        }
    }

    public class Statiche
    {
        public static string DBFileName = "";
        public static BrinoLio.ArchivioEstrazioni archivio = null;
        public static bool licenziato = false;
        public static string ExecutionPath = "";
        public static string configFileName = "";

        /// <summary>
        /// Passed to Activation together with the settings file path.
        /// </summary>
        public static int uniqueSoftwareId = 20;
    }
}
