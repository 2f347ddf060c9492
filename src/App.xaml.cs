/*
 * Starts the WPF app. A launch without arguments quits if the same executable is already running.
 * Debug logging is turned on by environment variables. The user directory and the filter config
 * are prepared before the main window opens. A helper hex-encodes an exception report and sends it
 * as a web query.
 */
using System;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Windows;

namespace MiniPomo
{
	public partial class App : Application
	{
		protected override void OnStartup(StartupEventArgs e)
		{
			string appname;
			// The process count includes this process, so a count above one means another copy is
			// running and this one kills itself.
			if (e.Args.Length == 0)
			{
				appname = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
				if (Process.GetProcessesByName(appname).Length > 1)
					Process.GetCurrentProcess().Kill();
			}

			string str;
			if ((str = Environment.GetEnvironmentVariable("SERIOUSDBGOUT")) != null)
				Evilog.DebugToStdout();
			if ((str = Environment.GetEnvironmentVariable("SERIOUSDBGFILE")) != null)
				Evilog.DebugToFile(str);

			UserStuff.InitUserDir();
			// If the config fails to load, no StartupUri is set and base.OnStartup is skipped.
			if (SpewManager.TryToLoadSpew() == false)
				return;
			StartupUri = new Uri("Seriousd.xaml", UriKind.Relative);
			base.OnStartup(e);
		}
        
        /// <summary>
        /// Writes each character code as lowercase hex of at least two digits. For example, "Hi"
        /// (72, 105) gives "4869".
        /// </summary>
        public static string HexEncode(string str)
        {
            var ret = new System.Text.StringBuilder();
            foreach (var c in str)
                ret.Append(string.Format("{0:x2}", (int)c));
            return ret.ToString();
        }

        void web_DownloadStringCompleted(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
        }

        void SendDebugReport(Exception exception)
        {
            try
            {
                using (var web = new System.Net.WebClient())
                {
                    var Version=Assembly.GetEntryAssembly().GetName().Version;

                    var theHeader = web.Headers;
                    theHeader.Add("Accept", "*/*");
                    theHeader.Add("User-agent", "Seriousd");

                    web.DownloadStringCompleted += web_DownloadStringCompleted;

                    // The parts are joined with "|:|", shown to the user, then hex-encoded so they
                    // fit in the query string.
                    var stacktrace = Version + "|:|" + exception.Message + "|:|" + exception.StackTrace;
                    var debugurl = HexEncode(stacktrace);
                    MessageBox.Show(stacktrace);
                    web.DownloadStringAsync(new Uri("http://reports.example/debuglog.php?" + debugurl));
                }

            }
            catch
            {
                Evilog.L("CANT CONNECT TO UPDATE URL", Evilog.ERROR);
            }
        }
    }
}
