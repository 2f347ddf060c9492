/*
 * Keeps the settings, a list of per-window time filters plus a timed lock, in a DES-encrypted XML
 * file, and shares one in-memory SpewConfig guarded by Locker. LoadSpewXml decrypts and parses the
 * file into that shared object. SaveSpewXml copies the old file to a .bak backup, re-encrypts the
 * whole file and raises static events so listeners refresh. A timer started by the static
 * constructor polls the lock every three seconds, saves when it expires or changes, and
 * rebroadcasts its state. TryToLoadSpew checks the file before use and falls back to the backup.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using MiniPomo.Properties;
using System.Threading;
using System.Timers;

namespace MiniPomo
{
    /// <summary>
    /// MessageInfo.xaml 的交互逻辑
    /// </summary>
    public partial class MessageInfo : WPFTaskbarNotifier.TaskbarNotifier
    {
        /// <summary>
        /// Code-behind for a notifier window; InitializeComponent loads the matching XAML markup
        /// and has to run before any named element is used.
        /// </summary>
        public MessageInfo()
        {
            InitializeComponent();
        }
    }
    /// <summary>
    /// MessagePause.xaml 的交互逻辑
    /// </summary>
    public partial class MessagePause : WPFTaskbarNotifier.TaskbarNotifier
    {
        public MessagePause()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Carries no data; raising SetupFilterListChanged with it only signals that a save happened
    /// and the filter list in Config should be reread.
    /// </summary>
    public class SetupFilterListArgs : EventArgs
    {
    }

    public class LockConfigArgs : EventArgs
    {
        /// <summary>
        /// Public backing field of Value, so writing either one changes the same flag.
        /// </summary>
        public bool _value;
        public bool Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// UpdateLockConfigStatus passes the result of IsLocked at the moment of raising: true
        /// while a lock is still running.
        /// </summary>
        public LockConfigArgs(bool value)
        {
            this.Value = value;
        }

    }

    /// <summary>
    /// Summary description for SpewFileManager.
    /// </summary>
    public class SpewManager
    {
        #region Lock Config Timer

        /// <summary>
        /// Created and started once by the static constructor, so the first use of any static
        /// member of SpewManager starts the polling.
        /// </summary>
        static readonly System.Timers.Timer LockdownTimer;
        public static event EventHandler<LockConfigArgs> LockConfigChanged;

        /// <summary>
        /// The event is static, so handlers always get a null sender; they run on the caller's
        /// thread, which for timer ticks is a thread-pool thread.
        /// </summary>
        protected static void OnLockConfigChanged(LockConfigArgs arg)
        {
            if (LockConfigChanged!=null)
                LockConfigChanged.Invoke(null,arg);
        }

        /// <summary>
        /// AutoReset keeps the 3000 ms interval firing; Elapsed runs on a thread-pool thread, so
        /// the tick depends on the Locker taken inside IsLocked, Config and SaveSpewXml.
        /// </summary>
        static SpewManager()
        {
            LockdownTimer = new System.Timers.Timer();
            LockdownTimer.Interval = 3000;
            LockdownTimer.AutoReset = true;
            LockdownTimer.Elapsed+=LockdownTimerOnElapsed;
            LockdownTimer.Enabled = true;
            LockdownTimer.Start();
        }

        /// <summary>
        /// False until LoadSpewXml runs for the first time in this process; that first load
        /// replaces the stored lastwrite with the current time.
        /// </summary>
        private static bool _initlastwriteconf = false;
        /// <summary>
        /// Lock state from the previous tick, compared with the current one to detect an expiry or
        /// a toggle since then.
        /// </summary>
        private static bool _oldIsLock = false;
        /// <summary>
        /// Counts ticks; every 20th tick, about one minute at 3000 ms, triggers the periodic save.
        /// </summary>
        private static int _counterOfSaving = 0;

        /// <summary>
        /// Reading IsLocked can itself clear an expired lock, so an expiry shows up here as a
        /// change from true on the previous tick to false now, and gets written to disk. _oldIsLock
        /// is updated last so that the next tick compares against this one.
        /// </summary>
        private static void LockdownTimerOnElapsed(object sender, ElapsedEventArgs elapsedEventArgs)
        {
            // refresh time every 20*3000 ms = 1 min
            if (((++_counterOfSaving) % 20) == 0)
            {
                if (IsLocked || _oldIsLock)
                    SaveSpewXml(Config);
            }
            // in case another app changed it
            else if (_oldIsLock ^ IsLocked)
                SaveSpewXml(Config);
            
            UpdateLockConfigStatus();

            _oldIsLock = IsLocked;
        }

        #endregion

        /// <summary>
        /// LoadSpewXml refills this object in place instead of replacing it, so a reference taken
        /// earlier sees reloaded values unless the setter has swapped the instance.
        /// </summary>
        private static SpewConfig _config = new SpewConfig();

        #region Config
        /// <summary>
        /// Public so callers can hold it across several Config accesses; Monitor locks are
        /// re-entrant, which lets IsLocked, LoadSpewXml and SaveSpewXml use the Config getter while
        /// already holding it.
        /// </summary>
        public static readonly object Locker = new object();
        public static SpewConfig Config
        {
            get
            {
                lock (Locker)
                    return _config;
            }
            set
            {
                lock (Locker)
                    _config = value;
            }
        }
        #endregion

        public static bool IsLocked
        {
            get
            {
                lock(Locker)
                {
                    if (Config == null)
                        return false;

                    if (Config.Locked)
                    {
                        // Example: LastConf 10:00 with a 30-minute LockingSpan reads as locked at
                        // 10:20 and unlocked from 10:30 on.
                        var now = DateTime.Now;

                        // is expired?
                        if (now.Ticks < Config.LastConf.Ticks + Config.LockingSpan.Ticks)
                            return true;
                        
                        // Reading the property ends an expired lock by clearing Locked in memory,
                        // which the timer then sees as a state change and saves.
                        Config.Locked = false;
                    }
                    return false;
                }
            }
        }




        /// <summary>
        /// Use a custom Cryptographic Stream for the user XML
        /// </summary>
        /// <param name="fname">Name of the file</param>
        /// <param name="stream">Stream (FileStream)</param>
        /// <returns>The crypographic stream</returns>
        public static CryptoStream GetEncCryptoStream(string fname,FileStream stream = null)
        {
            // FileMode.Create truncates an existing file as soon as it opens, which is why
            // SaveSpewXml copies the file to the backup first. When a stream is supplied, fname is
            // ignored.
            if (stream == null)
                stream = new FileStream(fname, FileMode.Create, FileAccess.Write);

            // Key and IV come from fixed ASCII strings and must be 8 bytes each for DES;
            // GetDecCryptoStream uses the same pair, so it can read what this writes.
            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = System.Text.Encoding.ASCII.GetBytes("<DESKEY>");
                des.IV = System.Text.Encoding.ASCII.GetBytes("<DES_IV>");

                // use filtered stream
                var memoryStream = new CryptoStream(stream, des.CreateEncryptor(), CryptoStreamMode.Write);
                // The caller owns the returned stream, and closing it also closes the wrapped
                // FileStream.
                return memoryStream;
            }

        }

        /// <summary>
        /// Use a custom Cryptographic Stream for the user XML
        /// </summary>
        /// <param name="fname">Name of the file</param>
        /// <param name="stream">Stream (FileStream)</param>
        /// <returns>The crypographic stream</returns>
        public static StreamReader GetDecCryptoStream(string fname,FileStream stream = null)
        {
            // FileMode.Open throws FileNotFoundException when the file is missing;
            // ValidateSpewFile turns that into false, while LoadSpewXml lets it propagate.
            if (stream == null)
                stream = new FileStream(fname, FileMode.Open, FileAccess.Read);

            using (var des = new DESCryptoServiceProvider())
            {
                des.Key = System.Text.Encoding.ASCII.GetBytes("<DESKEY>");
                des.IV = System.Text.Encoding.ASCII.GetBytes("<DES_IV>");

                // use filtered stream
                var memoryStream = new CryptoStream(stream, des.CreateDecryptor(), CryptoStreamMode.Read);
                // Disposing this reader disposes the CryptoStream and the FileStream beneath it,
                // which is how LoadSpewXml releases the file.
                var result = new StreamReader(memoryStream);
            
                return result;
            }

        }

        // toggle
        public static void ToggleLockConfig()
        {
            // Locker is held across the load, the check and the save, so a timer tick cannot save
            // in between. LoadSpewXml returns the shared Config itself, so IsLocked inspects the
            // same object as conf, and a running lock makes this call return without changing
            // anything.
            lock(Locker)
            {
                var conf = LoadSpewXml();

                // check if isn't lock
                if (IsLocked)
                    return;

                // toggle
                if (conf.Locked)
                {
                    conf.Locked = false;
                }
                else
                {
                    conf.Locked = true;
                    // A new lock starts now and lasts for the LockingSpan read from the file.
                    conf.LastConf = DateTime.Now;
                }

                SaveSpewXml(conf);
            }
        }

        public static void UpdateLockConfigStatus()
        {
            OnLockConfigChanged(new LockConfigArgs(IsLocked));
        }

        /// <summary>
        /// Returns the shared Config after refilling it from the file; decryption and XML errors
        /// are not caught here.
        /// </summary>
        public static SpewConfig LoadSpewXml()
        {
            lock(Locker)
            {
                XElement element;
                using (var xml = GetDecCryptoStream(UserStuff.PathToUserSpewFile()))
                {
                    element = XElement.Load(xml);
                    xml.Close();
                }
                // The list is emptied in place and refilled below, so a filter that fails to parse
                // is simply absent afterwards.
                Config.FilterList.Clear();

                var islocked = false;
                var lock_span = TimeSpan.MinValue;
                var lastwrite = DateTime.MinValue;

                // Parse the Spew conf file
                var strIsLocked = (string)element.Attribute("locked");
                var strConfSpan = (string)element.Attribute("lockconfig");
                var strThisTime = (string)element.Attribute("lastwrite");
                // The three lock attributes count only as a set; if any is missing, the config
                // loads unlocked with a zero span. A value that fails to parse falls back to
                // false, a zero span or the current time respectively.
                if (strConfSpan != null && strThisTime != null && strIsLocked != null)
                {
                    if (!Boolean.TryParse(strIsLocked, out islocked))
                        islocked = false;

                    if (!TimeSpan.TryParse(strConfSpan, out lock_span))
                        lock_span = new TimeSpan(0);
                    if (!DateTime.TryParse(strThisTime, out lastwrite))
                        lastwrite = DateTime.Now;
                }
                else
                {
                    lastwrite = DateTime.Now;
                    lock_span = new TimeSpan(0);
                }

                // On the first load in a process the stored timestamp is dropped and the lock is
                // measured from now. For example, a 2-hour lock saved with 30 minutes left runs
                // for 2 hours from startup.
                if (!_initlastwriteconf)
                {
                                            lastwrite = DateTime.Now;
                                            _initlastwriteconf = true;
                }

                Config.LockingSpan = lock_span;
                Config.LastConf = lastwrite;
                Config.Locked = islocked;

                // Parse filter list
                var fl = element.Descendants(Properties.Resources.resSpewFileManager_cs0_filter_);

                foreach (var elementkid in fl)
                {
                    var exename = (string)elementkid.Attribute(Resources.resSpewFileManager_cs2_exename_);
                    var title = (string)elementkid.Attribute(Resources.resSpewFileManager_cs3_title_);
                    // An entry with neither an executable nor a title pattern is dropped without a
                    // warning.
                    if ((exename != null) || (title != null))
                    {
                        var allowedspan = new TimeSpan();
                        var scaleperiod = new TimeSpan();
                        // A missing attribute reads as null, which TryParse rejects, so it causes
                        // the same warning and skip as malformed text such as "5 min".
                        var scale =
                            (string)elementkid.Attribute(Resources.resSpewFileManager_cs5_allowedmin_);
                        var scperiod =
                            (string)elementkid.Attribute(Resources.resSpewFileManager_cs8_scaleperiod_);

                        // If the conversion fails => warn and skip the filter
                        if (!TimeSpan.TryParse(scale, out allowedspan))
                            MessageBox.Show(Resources.resSpewFileManager_cs7_Cant_parse_attribute_allowedmin_in_spew_xml_config_file_);
                        else if (!TimeSpan.TryParse(scperiod,out scaleperiod))
                            MessageBox.Show(Resources.
                            resSpewFileManager_cs10_Cant_parse_attribute_scaleperiod_in_spew_xml_config_file_);
                        else

                        {
                            var f = new SpewFilter
                            {
                                AllowedSpan = allowedspan,
                                ExecutableName = exename,
                                Title = title,
                                CycleTimeSpan = scaleperiod,
                            };
                            Config.FilterList.Add(f);
                        }
                    }
                }

                return Config;
            }
        }

        /// <summary>
        /// Locker is held for the whole save. Only conf.FilterList is copied into the shared Config
        /// afterwards; the lock fields are written from conf but not copied back. Both events are
        /// raised before the lock is released.
        /// </summary>
        public static void SaveSpewXml(SpewConfig conf)
        {
            lock(Locker)
            {
                var filterlist = conf.FilterList;
                var xdoc = new XElement(Resources.resSpewFileManager_cs11_spew_);

                // storing lock state
                xdoc.SetAttributeValue("locked", conf.Locked.ToString());
                xdoc.SetAttributeValue("lockconfig", conf.LockingSpan.ToString());
                // LoadSpewXml reads these default ToString forms back with the matching TryParse;
                // DateTime text follows the current culture.
                xdoc.SetAttributeValue("lastwrite", conf.LastConf.ToString());

                foreach (SpewFilter filter in filterlist)
                {
                    var xitem = new XElement(
                        Resources.resSpewFileManager_cs12_filter_);
                    xitem.SetAttributeValue(
                        Resources.resSpewFileManager_cs13_exename_, filter.ExecutableName);
                    xitem.SetAttributeValue(
                        Resources.resSpewFileManager_cs14_title_, filter.Title);
                    xitem.SetAttributeValue(
                        Resources.resSpewFileManager_cs15_allowedmin_, filter.AllowedSpan.ToString());
                    xitem.SetAttributeValue(
                        Resources.resSpewFileManager_cs16_scaleperiod_,filter.CycleTimeSpan.ToString()); 
                    xdoc.Add(xitem);
                }

                var doc = new XDocument(xdoc);

                // The backup is taken before the file is truncated, so if writing fails, the
                // previous contents remain in the .bak copy that TryToLoadSpew restores.
                BackupMyFile(UserStuff.PathToUserSpewFile());
                using (var memoryStream = GetEncCryptoStream(UserStuff.PathToUserSpewFile()))
                {
                    doc.Save(memoryStream);
                    // FlushFinalBlock pads and writes the last DES block, completing the
                    // ciphertext before the stream closes.
                    memoryStream.FlushFinalBlock();
                    memoryStream.Flush();
                    memoryStream.Close();
                }

                Config.FilterList = filterlist;
                OnSetupFilterListChanged(new SetupFilterListArgs());

                UpdateLockConfigStatus();

            }
        }

        /// <summary>
        /// Any exception, such as a missing file, bad padding or malformed XML, becomes false.
        /// Because fs is passed in, GetDecCryptoStream reads from fname, not from the path given as
        /// its first argument.
        /// </summary>
        private static bool ValidateSpewFile(string fname)
        {
            // try to open it
            try
            {
                XElement element;
                using (var fs = new FileStream(fname, FileMode.Open, FileAccess.Read))
                using (var xml = GetDecCryptoStream(UserStuff.PathToUserSpewFile(),fs))
                {
                    element = XElement.Load(xml);
                    xml.Close();
                    
                    // Are you sure it's a spew file
                    if (element == null)
                        return false;
                }
            }
            catch { return false; }

            return true;
        }

        #region File manager

        /// <summary>
        /// We backup the user's file in case of major DOOM
        /// </summary>
        /// <param name="pathToUserSpewFile"></param>
        private static void BackupMyFile(string pathToUserSpewFile)
        {
            // Overwrites any earlier .bak. FileNotFoundException has to be caught before
            // IOException, its base class. A missing source file, as on a first save, is ignored;
            // other I/O errors are shown to the user.
            try
            {
                System.IO.File.Copy(pathToUserSpewFile, pathToUserSpewFile + ".bak", true);
            }
            catch(FileNotFoundException)
            {
                // I don't mind about this error
            }
            catch (IOException e)
            {
                string errmsg = "We can't create a backup of your user preference. [Error:" + e + "]";
                MessageBox.Show(errmsg);
            }
        }

        /// <summary>
        /// Copies the .bak over the settings file; a missing backup leaves the file unchanged.
        /// </summary>
        private static void UnBackupMyFile()
        {
            string path = UserStuff.PathToUserSpewFile();
            try
            {
                System.IO.File.Copy(path + ".bak", path,true);
            }
            catch (FileNotFoundException)
            {
                // I don't mind about this error
            }
            catch (IOException e)
            {
                string errmsg = "We can't create a backup of your user preference. [Error:" + e + "]";
                MessageBox.Show(errmsg);
            }
        }

        /// <summary>
        /// This will try to load the USer XML
        /// If some errors happen. The XML backup will be automatically load
        /// as a replacement 
        /// </summary>
        /// <returns></returns>
        public static bool TryToLoadSpew()
        {
            // Returns true only when the current file is readable. Otherwise it restores the
            // backup and re-checks it, but returns false either way. This method never loads the
            // file; LoadSpewXml does that.
            if (!ValidateSpewFile(UserStuff.PathToUserSpewFile()))
            {
                MessageBox.Show("Hmmm we had a problem loading your encrypted user profile." +
                                "Loading backup file File:" +
                                 UserStuff.PathToUserSpewFile());
                UnBackupMyFile();

                // PAUSE THE MORON if he kills the app before loading
                // done no to have bugs... unlock mode couldn't be found
                Thread.Sleep(3000);
               
                if (!ValidateSpewFile(UserStuff.PathToUserSpewFile()))
                {
                    MessageBox.Show("FATAL ERROR we cant load your user profile. Please re-install Seriousd");
                }
                return false;
            }

            return true;
        }

        #endregion

        #region OnChanged Event
        
        public static event EventHandler<SetupFilterListArgs> SetupFilterListChanged;
        public static void OnSetupFilterListChanged(SetupFilterListArgs e)
        {
            // Copying the handler to a local keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            var handler = SetupFilterListChanged;
            if (handler != null) handler(null, e);
        }

        #endregion


        /// <summary>
        /// Under one minute left, only the seconds component is shown, e.g. 45 s gives "45".
        /// Otherwise whole hours and the remaining minutes are shown, so 2 h 05 min 30 s gives "02
        /// hours and 05 minutes", with the seconds dropped.
        /// </summary>
        public static void NotifyUserIsLocked()
        {
            var now = DateTime.Now;
            var spanleft = (Config.LastConf + Config.LockingSpan) - now;
            if (spanleft.TotalMinutes < 1)
            {
                MessageBox.Show(String.Format("Sorry. Seriousd is locked. It will unlock in {0:D2} secondes", spanleft.Seconds));
                return;
            }
            MessageBox.Show(String.Format("Sorry. Seriousd is locked. It will unlock in {0:D2} hours  and {1:D2} minutes", (int)spanleft.TotalHours, spanleft.Minutes)); 
               
        }
    }
}
