/*
 * Locates and prepares the program's per-user data, and manages its per-user autostart entry.
 * InitUserDir is guarded by the shared Lock and the Init flag; it creates the roaming
 * application-data folder and seeds it with template files from the program directory. Most PathTo
 * getters call it first, so callers get paths into a folder that setup has tried to fill.
 * Autostart goes through GetSidKey, which opens the current user's Run key under HKEY_USERS, and
 * LaunchAtStartup deletes the value before it optionally writes it again. The remaining members
 * build connection strings, find a free PDF name in the documents folder and return fixed timing
 * values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Security.Principal;

using MiniPomo.Properties;
using MiniPomo.Source.UtilsAndLog;


namespace MiniPomo.Source.ConfigAndPreference
{
    public class UserStuff
    {
        /// <summary>
        /// Puts the four version parts of the executing assembly into a fixed banner, with the
        /// customize text in placeholder {4}; the invariant culture keeps number formatting
        /// independent of the user's locale.
        /// </summary>
        public static string MyVersion()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;

            string customize = "Free";
            return String.Format(CultureInfo.InvariantCulture, "Seriousd (tm) {4} Version {0}.{1}.{2}.{3} - (c) 2011,2013 AlraVik (tm) - http://AlraVik.com/", version.Major, version.Minor, version.Build, version.Revision, customize);
        }

        /// <summary>
        /// Resolves the USERNAME environment variable to an account and its SID, then opens that
        /// user's Run key under HKEY_USERS for writing. OpenSubKey returns null if the key is
        /// absent, and Translate throws IdentityNotMappedException if the name cannot be mapped;
        /// the caller owns the returned key and must dispose it.
        /// </summary>
        public static RegistryKey GetSidKey()
        {
            var userNtAccount = new NTAccount(Environment.GetEnvironmentVariable("USERNAME"));
            var sid = (SecurityIdentifier)userNtAccount.Translate(typeof(SecurityIdentifier));
            var userSid = sid.ToString();
            return Registry.Users.OpenSubKey(userSid + @"\Software\Microsoft\Windows\CurrentVersion\Run", true);
        }

        // Is this computer in vista ?
        public static bool IsWinVistaOrHigher()
        {
            var os = Environment.OSVersion;
            return (os.Platform == PlatformID.Win32NT) && os.Version.Major >= 6;
        }

        public static bool IsEnabledAtBoot
        {
            get
            {
                // A null key, meaning the Run key could not be opened, reports false; any value
                // named "seriousd" counts as enabled, whatever path it holds.
                using (var rk = GetSidKey())
                {
                    var bootatstartup = false;
                    if (rk != null)
                    {
                        var runPath = (string)rk.GetValue("seriousd");
                        if (runPath != null)
                        {
                            bootatstartup = true;
                        }
                        rk.Close();
                    }
                    return bootatstartup;
                }
            }
        }

        public static void DeleteBoot()
        {
            using (var rk = GetSidKey())
            {
                if (rk != null)
                {
                    // Passing false to DeleteValue makes a missing value a no-op instead of an
                    // exception.
                    rk.DeleteValue("seriousd", false);
                    rk.Close();
                }
            }
        }

        public static void EnableBoot()
        {
            // The registered command is VIProcess.exe from the entry assembly's directory, not the
            // running executable; IsViProcessHere checks the same path.
            var exePath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            var processPath = exePath + @"\VIProcess.exe";

            using (var rk = GetSidKey())
            {
                if (rk != null)
                {
                    rk.SetValue("seriousd", processPath);
                    rk.Close();
                }
            }
        }

        public static void LaunchAtStartup(bool bootatstartup)
        {
            // Deleting first means that false always leaves no entry and true always ends with a
            // freshly written path.
            DeleteBoot();
            if (bootatstartup)
            {
                EnableBoot();
                Evilog.L("Enable Launch at startup", Evilog.WARN);
            }
            else
                Evilog.L("Disable Launch at startup", Evilog.WARN);
        }

        public static bool IsViProcessHere
        {
            get
            {
                var exePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                var processPath = exePath + @"\VIProcess.exe";
                return File.Exists(processPath);
            }
        }

        /// <summary>
        /// Shared by InitUserDir and both connection-string builders; a C# lock is reentrant, so
        /// those builders can call InitUserDir while they already hold it.
        /// </summary>
        public static readonly object Lock = new object();

        /// <summary>
        /// Set only at the end of a complete InitUserDir run; it is public and writable, so
        /// assigning it from outside either skips the setup or makes it run again.
        /// </summary>
        public static bool Init = false;

        /// <summary>
        /// Runs once per process. Init is set only after the spew file, its .bak copy and the
        /// todo list Pomodoro.xml are in place, so any early return leaves Init false and the whole
        /// setup runs again on the next call.
        /// </summary>
        public static void InitUserDir()
        {
            lock (Lock)
            {
                if (Init)
                    return;

                var localApp = LocalAppDir();

                // Makes the program directory the process working directory, so relative paths
                // used later resolve there instead of where the program was launched from.
                Directory.SetCurrentDirectory(GetSeriousdPath());

                if (!Directory.Exists(localApp))
                {
                    Evilog.L(Resources.resUserStuff_cs0_Creating_User_Data_Directory_ + localApp, Evilog.WARN);
                    Directory.CreateDirectory(localApp);
                }
                else
                    Evilog.L(Resources.resUserStuff_cs1_User_Data_Directory_Exsist_ + localApp, Evilog.WARN);

                var TemplateSpewFile = GetSeriousdPath() + Resources.resUserStuff_cs4_ + ProgParameters.SpewFileNameXml;
                var SpewFileUser = localApp + Resources.resUserStuff_cs5_ + ProgParameters.SpewFileNameXml;
                Evilog.L(Resources.resUserStuff_cs15_SpewFile_Copy_Src_ + TemplateSpewFile + Resources.resUserStuff_cs16_Dst_ + SpewFileUser, Evilog.WARN);
                // A template is copied only when the user's copy is missing, so an existing user
                // file is never overwritten.
                if (!File.Exists(SpewFileUser))
                {
                    Evilog.L(Resources.resUserStuff_cs17_Spew_Config_File_ + SpewFileUser + Resources.resUserStuff_cs18_is_not_here_, Evilog.WARN);
                    if (!File.Exists(TemplateSpewFile))
                    {
                        Evilog.L(Resources.resUserStuff_cs19_Cant_find_source_template_for_spew_config_ + TemplateSpewFile, Evilog.WARN);
                        return;
                    }
                    File.Copy(TemplateSpewFile, SpewFileUser);
                    if (!File.Exists(SpewFileUser))
                    {
                        Evilog.L(Resources.resUserStuff_cs20_No_spew_file_copyed_ + TemplateSpewFile + Resources.resUserStuff_cs21_ + SpewFileUser, Evilog.FATAL);
                        return;
                    }
                }
                else
                    Evilog.L(Resources.resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_, Evilog.WARN);

                SpewFileUser = SpewFileUser + ".bak";
                TemplateSpewFile = TemplateSpewFile + ".bak";

                Evilog.L(Resources.resUserStuff_cs15_SpewFile_Copy_Src_ + TemplateSpewFile + Resources.resUserStuff_cs16_Dst_ + SpewFileUser, Evilog.WARN);
                if (!File.Exists(SpewFileUser))
                {
                    Evilog.L(Resources.resUserStuff_cs17_Spew_Config_File_ + SpewFileUser + Resources.resUserStuff_cs18_is_not_here_, Evilog.WARN);
                    if (!File.Exists(TemplateSpewFile))
                    {
                        Evilog.L(Resources.resUserStuff_cs19_Cant_find_source_template_for_spew_config_ + TemplateSpewFile, Evilog.WARN);
                        return;
                    }
                    File.Copy(TemplateSpewFile, SpewFileUser);
                    if (!File.Exists(SpewFileUser))
                    {
                        Evilog.L(Resources.resUserStuff_cs20_No_spew_file_copyed_ + TemplateSpewFile + Resources.resUserStuff_cs21_ + SpewFileUser, Evilog.FATAL);
                        return;
                    }
                }
                else
                    Evilog.L(Resources.resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_, Evilog.WARN);

                // The todo list starts from the empty template shipped beside the program.
                var PomoFileUser = localApp + Resources.resUserStuff_cs5_ + ProgParameters.PomodoroNameXml;
                // The template's existence is not checked here; if it is missing, File.Copy throws
                // FileNotFoundException, which propagates out of the lock and leaves Init false.
                if (!File.Exists(PomoFileUser))
                    File.Copy(GetSeriousdPath() + Resources.resUserStuff_cs4_ + ProgParameters.PomodoroNameXml, PomoFileUser);

                Init = true;
            }
        }

        public static string PathToMyDocument()
        {
            InitUserDir();
            return MyDocumentDir();
        }

        public static string PathToUserDatabase()
        {
            InitUserDir();
            return LocalAppDir() + Resources.resUserStuff_cs23_ + ProgParameters.DatabaseFileName;
        }

        /// <summary>
        /// The only path getter in this class that does not call InitUserDir, so the folder it
        /// points into may not exist yet.
        /// </summary>
        public static string PathToEntityFrameworkDatabase()
        {
            return LocalAppDir() + Resources.resUserStuff_cs23_ + ProgParameters.DatabaseFileName;
        }

        public static string PathToUserSpewFile()
        {
            InitUserDir();
            return LocalAppDir() + Resources.resUserStuff_cs24_ + ProgParameters.SpewFileNameXml;
        }

        public static string PathToUserSerializeFile()
        {
            InitUserDir();
            return LocalAppDir() + @"\SerializeView.bin";
        }

        public static string PathToUserPomoFile()
        {
            InitUserDir();
            return LocalAppDir() + Resources.resUserStuff_cs25_ + ProgParameters.PomodoroNameXml;
        }

        /// <summary>
        /// Concatenates the database path without quoting, whereas
        /// EntityConnectionStringForSqlCeEngine lets SqlConnectionStringBuilder quote it, so the
        /// two results differ for paths that contain characters such as a semicolon.
        /// </summary>
        public static string EntityConnectionStringBuilder()
        {
            lock (Lock)
            {
                if (!Init)
                    InitUserDir();

                return "Data Source=" + PathToUserDatabase();
            }
        }

        public static string EntityConnectionStringForSqlCeEngine()
        {
            lock (Lock)
            {
                if (!Init)
                    InitUserDir();

                var dbpath = PathToUserDatabase();

                Evilog.L(Resources.resUserStuff_cs27_Database_File_ + dbpath, Evilog.WARN);

                var sqlcnx = new SqlConnectionStringBuilder { DataSource = dbpath };

                return sqlcnx.ToString();
            }
        }

        /// <summary>
        /// Tries counters 0 to 99, formatted to three digits (i = 7 gives 007), with today's date
        /// whose month name follows the current culture, and returns the first path not on disk, or
        /// null when all 100 exist. The file is not created, so two calls made before a save return
        /// the same name.
        /// </summary>
        public static string UniquePdfName()
        {
            var now = DateTime.Now;
            var datestr = now.ToString("dd-MMMM-yyyy");
            for (var i = 0; i < 100; i++)
            {
                var pdfname = string.Format("Seriousd-{0:D3}-{1}.pdf", i, datestr);
                var pdfpath = Path.Combine(MyDocumentDir(), pdfname);
                if (!File.Exists(pdfpath))
                    return pdfpath;
            }
            return null;
        }

        private static string GetSeriousdPath()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        private static string MyDocumentDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// ApplicationData is the roaming application-data folder; the resource suffix is appended
        /// directly, without Path.Combine, so any separator has to come from the resource string.
        /// </summary>
        private static string LocalAppDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Resources.resUserStuff_cs33_seriousd_;
        }

        /// <summary>
        /// Both timing values are constants and are not read from settings or the spew file.
        /// </summary>
        public static double TreeViewRefreshInterval
        {
            get
            {
                return 60000;
            }
        }

        public static int AutoSaveSpewFileSeconds
        {
            get
            {
                return 60;
            }
        }
    }
}
