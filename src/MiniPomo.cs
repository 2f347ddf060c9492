/*
 * Sets up per-user state for the application: a startup entry in the current user's Run registry
 * key, a data directory under the roaming application-data folder, and an Entity Framework
 * connection string for a database file there. Every path accessor calls InitUserDir first. Under
 * a shared lock, InitUserDir creates the directory and copies template configuration files from
 * the executable's folder, repeating on later calls until one run completes. Small helper types
 * follow: a monitoring-time accumulator, a generic wrapper that pairs an object with a flag, and
 * two structs that pair a ratio with a session or a day range.
 */
using System;
using System.Data.EntityClient;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace MiniPomo {
public class UserStuff {
    /// <summary>
    /// Shared by InitUserDir and EntityConnectionStringBuilder; Monitor locks are reentrant, so the
    /// builder can call InitUserDir while already holding this lock.
    /// </summary>
    private static readonly object Lock = new object();

    /// <summary>
    /// Set only after both configuration copies are in place; a run that returns early leaves it
    /// false, so the next call tries again.
    /// </summary>
    private static bool _init;

    /// <summary>
    /// Private constructor, so the class is used only through its static members.
    /// </summary>
    private UserStuff() {
    }

    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public static string MyVersion() {
        Version ver = Assembly.GetExecutingAssembly().GetName().Version;
        string free = "Free";

        return string.Format(
            CultureInfo.InvariantCulture,
            "Seriousd (tm) {4} Version {0}.{1}.{2}.{3} - (c) 2011,2013 Example Works (tm) - http://exampleworks.example/",
            ver.Major, ver.Minor, ver.Build, ver.Revision, free);
    }

    /// <summary>
    /// Resolves the USERNAME environment variable to a security identifier and opens that user's
    /// Run key under HKEY_USERS with write access; OpenSubKey returns null when the key is absent,
    /// which is why every caller checks for null.
    /// </summary>
    public static RegistryKey GetSidKey() {
        var userAccount = new System.Security.Principal.NTAccount(Environment.GetEnvironmentVariable("USERNAME"));
        var userSid = (System.Security.Principal.SecurityIdentifier) userAccount.Translate(
            typeof (System.Security.Principal.SecurityIdentifier));

        string mysid = userSid.ToString();
        return Registry.Users.OpenSubKey(mysid + @"\Software\Microsoft\Windows\CurrentVersion\Run", true);
    }

    /// <summary>
    /// Requires the NT platform and a major version of at least 6, so major 5 gives false and 6 or
    /// 10 gives true.
    /// </summary>
    public static bool IsWinVistaOrHigher() {
        OperatingSystem os = Environment.OSVersion;
        return os.Platform == PlatformID.Win32NT && !(os.Version.Major < 6);
    }

    /// <summary>
    /// True when a value named "seriousd" exists in the Run key; a missing key reads as false.
    /// </summary>
    public static bool IsEnabledAtBoot {
        get {
            using (RegistryKey k = GetSidKey()) {
                bool ret = false;
                if (k != null) {
                    if ((string)k.GetValue("seriousd") != null)
                        ret = true;
                    k.Close();
                }
                return ret;
            }
        }
    }

    /// <summary>
    /// Passing false to DeleteValue turns a missing value into a no-op instead of an exception.
    /// </summary>
    public static void DeleteBoot() {
        using (RegistryKey k = GetSidKey()) {
            if (k != null) {
                k.DeleteValue("seriousd", false);
                k.Close();
            }
        }
    }

    /// <summary>
    /// Writes the helper VIProcess.exe from the entry assembly's folder as the startup command, not
    /// the entry assembly itself.
    /// </summary>
    public static void EnableBoot() {
        string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        string procpath = path + @"\VIProcess.exe";
        using (RegistryKey k = GetSidKey()) {
            if (k != null) {
                k.SetValue("seriousd", procpath);
                k.Close();
            }
        }
    }

    /// <summary>
    /// Deleting first means true rewrites the value with the current path, and false leaves no
    /// entry.
    /// </summary>
    public static void LaunchAtStartup(bool bootatstartup) {
        DeleteBoot();
        if (bootatstartup) {
            EnableBoot();
            Evilog.L("Enable Launch at startup", Evilog.WARN);
        } else
            Evilog.L("Disable Launch at startup", Evilog.WARN);
    }


    /// <summary>
    /// Looks for the same helper path that EnableBoot writes into the Run key.
    /// </summary>
    public static bool IsViProcessHere {
        get {
            string path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string procpath = path + @"\VIProcess.exe";
            return File.Exists(procpath);
        }
    }

    /// <summary>
    /// Creates the user directory if needed, then handles the spew XML template and its .bak
    /// counterpart from the executable's folder. Each file is copied only when the user copy is
    /// missing, so files the user has edited are never overwritten.
    /// </summary>
    public static void InitUserDir() {
        lock (Lock) {
            if (_init) return;
            string userdir = LocalAppDir();
            // Changes the process-wide current directory to the executable's folder, which affects
            // relative paths resolved anywhere afterwards.
            Directory.SetCurrentDirectory(GetSeriousdPath());

            if (!Directory.Exists(userdir)) {
                Evilog.L(Properties.Resources.resUserStuff_cs0_Creating_User_Data_Directory_ + userdir, Evilog.WARN);
                Directory.CreateDirectory(userdir);
            } else Evilog.L(Properties.Resources.resUserStuff_cs1_User_Data_Directory_Exsist_ + userdir, Evilog.WARN);

            string src = GetSeriousdPath() + Properties.Resources.resUserStuff_cs4_ + ProgParameters.SpewFileNameXml;

            string dst = userdir + Properties.Resources.resUserStuff_cs5_ + ProgParameters.SpewFileNameXml;

            Evilog.L(Properties.Resources.resUserStuff_cs15_SpewFile_Copy_Src_ + src + Properties.Resources.resUserStuff_cs16_Dst_ + dst,
                Evilog.WARN);
            // File.Copy without overwrite would throw on an existing target, so the copy happens
            // only after this check.
            if (!File.Exists(dst)) {
                Evilog.L(Properties.Resources.resUserStuff_cs17_Spew_Config_File_ + dst + Properties.Resources.resUserStuff_cs18_is_not_here_,
                    Evilog.WARN);
                if (!File.Exists(src)) {
                    Evilog.L(Properties.Resources.resUserStuff_cs19_Cant_find_source_template_for_spew_config_ + src, Evilog.WARN);
                    return;
                }
                File.Copy(src, dst);
                if (!File.Exists(dst)) {
                    Evilog.L(Properties.Resources.resUserStuff_cs20_No_spew_file_copyed_ + src +
                             Properties.Resources.resUserStuff_cs21_ + dst, Evilog.FATAL);
                    return;
                }
            }
            else {
                Evilog.L(Properties.Resources.resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_, Evilog.WARN);
            }

            // Repeats the same check-and-copy for the .bak file, built by appending the suffix to
            // both paths computed above.
            dst += ".bak";
            src += ".bak";
            Evilog.L(Properties.Resources.resUserStuff_cs15_SpewFile_Copy_Src_ + src + Properties.Resources.resUserStuff_cs16_Dst_ + dst,
                Evilog.WARN);
            if (!File.Exists(dst)) {
                Evilog.L(Properties.Resources.resUserStuff_cs17_Spew_Config_File_ + dst + Properties.Resources.resUserStuff_cs18_is_not_here_,
                    Evilog.WARN);
                if (!File.Exists(src)) {
                    Evilog.L(Properties.Resources.resUserStuff_cs19_Cant_find_source_template_for_spew_config_ + src, Evilog.WARN);
                    return;
                }
                File.Copy(src, dst);
                if (!File.Exists(dst)) {
                    Evilog.L(Properties.Resources.resUserStuff_cs20_No_spew_file_copyed_ + src + Properties.Resources.resUserStuff_cs21_ +
                             dst, Evilog.FATAL);
                    return;
                }
            }
            else {
                Evilog.L(Properties.Resources.resUserStuff_cs22_SPEW_FILE_IS_ALREADY_THERE_, Evilog.WARN);
            }
            _init = true;
        }
    }

    /// <summary>
    /// Because InitUserDir runs first, the first request for any user file also performs the
    /// directory setup.
    /// </summary>
    public static string PathToUserDatabase() {
        InitUserDir();
        string userdir = LocalAppDir();

        return userdir + Properties.Resources.resUserStuff_cs23_ + ProgParameters.DatabaseFileName;
    }

    public static string PathToUserSpewFile() {
        InitUserDir();
        string userdir = LocalAppDir();
        return userdir + Properties.Resources.resUserStuff_cs24_ + ProgParameters.SpewFileNameXml;
    }

    public static string PathToUserSerializeFile() {
        InitUserDir();
        string userdir = LocalAppDir();
        return userdir + @"\SerializeView.bin";
    }

    public static string PathToUserPomoFile() {
        InitUserDir();
        string userdir = LocalAppDir();

        return userdir + Properties.Resources.resUserStuff_cs25_ + ProgParameters.PomodoroNameXml;
    }

    public static EntityConnectionStringBuilder EntityConnectionStringBuilder() {
        lock (Lock) {
            if (!_init) InitUserDir();
            string dbpath = PathToUserDatabase();
            Evilog.L(Properties.Resources.resUserStuff_cs27_Database_File_ + dbpath, Evilog.WARN);
            var builder = new SqlConnectionStringBuilder {
                DataSource = dbpath
            };
            string entityCon = builder.ToString();
            var entityStringBuilder = new EntityConnectionStringBuilder {
                Provider = "System.Data.SqlServerCe.4.0",
                ProviderConnectionString = entityCon,
                Metadata = "res://*/DbModel.csdl|res://*/DbModel.ssdl|res://*/DbModel.msl"
            };


            Evilog.L(Properties.Resources.resUserStuff_cs32_Connection_String_ +
                     entityStringBuilder.ToString(), Evilog.WARN);

            return entityStringBuilder;
        }
    }

    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "MyDocumentDir")]
    public static string UniquePdfName() {
        string date = DateTime.Now.ToString("dd-MMMM-yyyy");
        const int max = 100;
        for (int i = 0; i < max; i++) {
            string name = string.Format("Seriousd-{0:D3}-{1}.pdf", i, date);
            string path = Path.Combine(MyDocumentDir(), name);
            if (File.Exists(path)) continue;
            return path;
        }
        return null;
    }

    /// <summary>
    /// Folder of the entry assembly, the process's main executable, which may differ from this
    /// assembly's location.
    /// </summary>
    private static string GetSeriousdPath() {
        return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    }

    private static string MyDocumentDir() {
        return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    }

    /// <summary>
    /// Roaming application-data folder plus a resource-provided suffix; InitUserDir creates it when
    /// missing.
    /// </summary>
    private static string LocalAppDir() {
        return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Properties.Resources.resUserStuff_cs33_seriousd_;
    }

    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
    public static double TreeViewRefreshInterval {
        get { return 60000.0; }
    }

    public static int AutoSaveSpewFileSeconds {
        get { return 60; }
    }
}

/// <summary>
/// Accumulates whole seconds of monitoring time, measured from a start timestamp.
/// </summary>
public class DataWindowLogger {
    private DateTime _lastReadTime;

    public int FocusTimeSinceLastUpdate {
        get;
        set;
    }

    public int TotalMonitoringTime {
        get;
        set;
    }

    public DateTime LastReadTime {
        get { return _lastReadTime; }
        set {
            _lastReadTime = value;
        }
    }

    public void Start() {
        _lastReadTime = DateTime.Now;
    }

    public void AddFocusTime() {
    }

    /// <summary>
    /// Adds the elapsed seconds since _lastReadTime, truncated, so 90.7 s adds 90. It does not move
    /// _lastReadTime, so repeated calls each measure from the same start until Start or the
    /// LastReadTime setter resets it.
    /// </summary>
    public void TimeInBetween() {
        TimeSpan d = DateTime.Now.Subtract(_lastReadTime);
        TotalMonitoringTime += (int)d.TotalSeconds;
    }
}

/// <summary>
/// Pairs an object with a flag: wrapping an existing instance sets AddIt false, while the
/// parameterless constructor creates a new T and sets it true.
/// </summary>
public class AddMe<T> where T : new() {
    private readonly T _me;
    [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
    public bool AddIt;

    public AddMe(T me) {
        _me = me;
        AddIt = false;
    }

    public AddMe() {
        // Both branches yield a default T: new T() for value types, and Activator.CreateInstance
        // for reference types, whose public parameterless constructor the new() constraint
        // guarantees.
        _me = typeof (T).IsValueType ? new T() : Activator.CreateInstance<T>();
        AddIt = true;
    }

    public T Obj {
        get { return _me; }
    }
}

internal struct SessionAndRatio {
    public SpewSession Session;
    public double Ratio;

    public SessionAndRatio(SpewSession session, double ratio) {
        // Assigning a default instance zeroes every field before the explicit assignments below.
        this = new SessionAndRatio();
        Session = session;
        Ratio = ratio;
    }
}

/// <summary>
/// Holds a ratio together with the begin and end times of the day it covers.
/// </summary>
public struct RatioDay {
    public double Ratio;
    public DateTime DayBegin;
    public DateTime DayEnd;

    public RatioDay(double r, DateTime b, DateTime e) {
        Ratio = r;
        DayBegin = b;
        DayEnd = e;
    }
}
}
