/*
 * Starts the application. With no arguments it ends itself if another process with the same
 * executable name is running. It then picks debug log outputs from environment variables, prepares
 * the user directory and loads the restriction config, and only after that points StartupUri to
 * the main window. A hex encoder and a report sender turn an exception into a query string sent by
 * WebClient.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows;
using MiniPomo.Source.ConfigAndPreference;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.WindowsXaml
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // Any argument skips the single-instance check, so such a launch can run beside a
            // running copy.
            if (e.Args.Length == 0)
            {
                string procName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);

                // The count includes this process, so more than one means another copy is running,
                // and Kill ends this one at once.
                if (Process.GetProcessesByName(procName).Length > 1)
                {
                    Process.GetCurrentProcess().Kill();
                }

            }

            // Any value of SERIOUSDBGOUT, even empty, turns on stdout logging; SERIOUSDBGFILE
            // gives a log file path.
            if (Environment.GetEnvironmentVariable("SERIOUSDBGOUT") != null)
                Evilog.DebugToStdout();
            string debugFile;
            if (null != (debugFile = Environment.GetEnvironmentVariable("SERIOUSDBGFILE")))
                Evilog.DebugToFile(debugFile);
            
            UserStuff.InitUserDir();
            // If loading fails, StartupUri is not set here and base.OnStartup is skipped.
            if (SpewManager.TryToLoadSpew() == false)
                return;

            StartupUri = new System.Uri("Source/WindowsXaml/MainWindow.xaml", UriKind.Relative);
            base.OnStartup(e);
        }

        /// <summary>
        /// Each UTF-16 char becomes its code in lowercase hex, at least two digits: "A" gives "41",
        /// and a char of 0x20AC gives "20ac", so the output length varies per char.
        /// </summary>
        public static string HexEncode(string str)
        {
            var sb = new StringBuilder(); // building string with StringBuilder
            foreach (var c in str)
            {
                sb.Append(string.Format("{0:x2}", (int)c));
            }
            return sb.ToString();
        }

        void web_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
        }

        void SendDebugReport(Exception exception)
        {
            try
            {
                using (var webClient = new WebClient())
                {
                    var v = Assembly.GetEntryAssembly().GetName().Version;

                    var header = webClient.Headers;
                    header.Add("Accept", "*/*");
                    header.Add("User-agent", "Seriousd");
                    webClient.DownloadStringCompleted += web_DownloadStringCompleted;
                    // Version, message and stack trace are joined with "|:|", and the hex form of
                    // that text is the whole query string.
                    var debugmessages = v + "|:|" + exception.Message + "|:|" + exception.StackTrace;
                    var msghex = HexEncode(debugmessages);
                    MessageBox.Show(debugmessages);
                    webClient.DownloadStringAsync(new Uri("http://debugreport.example/debuglog.php?" + msghex));
                }
            }
            catch
            {
                Evilog.L("CANT CONNECT TO UPDATE URL", Evilog.ERROR);
            }
        }
    }
}
