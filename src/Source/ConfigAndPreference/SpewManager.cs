/*
 * Keeps one shared configuration in static state, read from an encrypted XML file and written back
 * to it, together with a lock that lasts for a set span of time. The static constructor starts a
 * 3-second repeating timer and then loads the file. Each timer tick may save the configuration and
 * always publishes the current lock state through LockConfigChanged. Loading fills Config from the
 * lock attributes, the key/value pairs and the filters; saving writes them back after copying the
 * old file to ".bak". Saving then raises SetupFilterListChanged and LockConfigChanged.
 * TryToLoadSpew checks that the file can be decrypted and parsed, and restores the backup when it
 * can't.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.IO;
using System.Text;
using System.Xml.Linq;
using MiniPomo.Properties;
using MiniPomo.Source.DataStructure;

namespace MiniPomo.Source.ConfigAndPreference
{
    /// <summary>
    /// Carries no data; subscribers to SetupFilterListChanged only learn that a save has just
    /// written the filter list.
    /// </summary>
    public class SetupFilterListArgs : EventArgs // Class Arg
    {
        public SetupFilterListArgs()
        {
        }
    }

    /// <summary>
    /// Carries the value IsLocked had when LockConfigChanged was raised.
    /// </summary>
    public class LockConfigArgs : EventArgs // Class Arg
    {
        public bool _value;

        public bool Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public LockConfigArgs(bool value)
        {
            Value = value;
        }
    }


    public class SpewManager //Singleton.
    {
        /// <summary>Class thread referring to the watching of the scrap of the XML config files
        /// It is responsible to verify if a change of the state of the lockdown had occured and if so to issue a change of the state notifier
        /// </summary>
        private static readonly System.Timers.Timer LockdownTimer;
        /// <summary>
        /// Raised with a null sender because it is static. It fires on every timer tick, which
        /// System.Timers.Timer raises on a thread-pool thread, and after every save.
        /// </summary>
        public static event EventHandler<LockConfigArgs> LockConfigChanged;
        /// <summary>
        /// Shared monitor for Config, IsLocked, LoadSpewXml, SaveSpewXml and ToggleLockConfig.
        /// Monitor locks are reentrant, so these members can call one another while holding it.
        /// </summary>
        public static readonly object Locker = new Object();
        /// <summary>
        /// Set by the first LoadSpewXml; until then the stored lastwrite value is replaced by the
        /// current time.
        /// </summary>
        private static bool _initlastwriteconf = false;
        /// <summary>
        /// The value IsLocked had on the previous tick, used to detect a change between ticks.
        /// </summary>
        private static bool _oldIsLock = false;
        /// <summary>
        /// Counts timer ticks; every 20th tick (about 60 seconds at 3000 ms) takes the
        /// periodic-save branch.
        /// </summary>
        private static int _counterOfSaving = 0;
        /// <summary>
        /// Starts as an empty config, so Config is not null before the first load or when that load
        /// fails.
        /// </summary>
        private static SpewConfig _config = new SpewConfig();
        /// <summary>
        /// Starts the lockdown watching timer and loads the configuration
        /// </summary>
        static SpewManager()
        {
            // With AutoReset set to true, LockdownTimerOnElapsed runs about every 3 seconds for
            // the life of the process.
            LockdownTimer = new System.Timers.Timer
            {
                Interval = 3000,
                AutoReset = true
            };
            LockdownTimer.Elapsed += LockdownTimerOnElapsed;
            LockdownTimer.Enabled = true;
            LockdownTimer.Start();
            // A missing or unreadable file leaves the empty config, so the class stays usable and
            // TryToLoadSpew can report it and restore the backup.
            try
            {
                LoadSpewXml();
            }
            catch (Exception)
            {
            }
        }

        protected static void OnLockConfigChanged(LockConfigArgs arg)
        {
            if (LockConfigChanged != null)
            {
                LockConfigChanged(null, arg);
            }
        }

        /// <summary>
        /// Verify if the state of the lockdown had occured and if so issue a change of state notifier
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="elapsedEventArgs"></param> 
        private static void LockdownTimerOnElapsed(object sender, System.Timers.ElapsedEventArgs elapsedEventArgs)
        {
            // The increment sits inside the test, so every tick is counted. On a 20th tick the
            // config is saved whenever the lock is on now or was on last tick; for example,
            // counter 40 with IsLocked true saves. On any other tick it saves only when the lock
            // state flipped since the last tick, such as true to false when the span has just run
            // out.
            if ((_counterOfSaving = _counterOfSaving + 1) % 20 == 0)
            {
                if (IsLocked || _oldIsLock)
                {
                    SaveSpewXml(Config);

                }
            }
            else
            {
                if (_oldIsLock ^ IsLocked)
                {
                    SaveSpewXml(Config);
                }
 
            }
            // Subscribers get the current state on every tick, whether or not anything changed.
            UpdateLockConfigStatus();
            // IsLocked is read again here, and its getter can clear Config.Locked once the span
            // has passed.
            _oldIsLock = IsLocked;
        }
        /// <summary>
        /// Check if the configuration is locked
        /// </summary>
        public static bool IsLocked
        {
            get
            {
                lock (Locker)//No reading while writing
                {
                    if (Config == null)
                    {
                        return false;
                    }
                    else
                    {
                        if (Config.Locked)
                        {
                            DateTime dt = DateTime.Now;
                            // Locked counts only while now is before LastConf + LockingSpan.
                            // Example: LastConf 10:00 with a span of 01:30:00 gives true at 11:00.
                            // At 11:31 the getter sets Config.Locked to false and returns false,
                            // so the next save writes locked=false.
                            if (dt.Ticks < Config.LastConf.Ticks + Config.LockingSpan.Ticks)
                            {
                                return true;
                            }
                            Config.Locked = false;
                        }
                        return false;
                    }


                }
            }
        }

        /// <summary>
        /// Singleton to access to the configuration file to do your stuff of configuration
        /// </summary>
        public static SpewConfig Config
        {
            get
            {
                // The lock covers only reading or replacing the reference; callers use the
                // returned object after the lock is released.
                lock (Locker)
                {
                    return _config;
                }
            }
            set
            {
                lock (Locker)
                {
                    _config = value;
                }
            }
        }

        /// <summary>
        /// Return an encryption crypto stream using DES
        /// </summary>
        /// <param name="fname">File to encrypt the write into</param>
        /// <param name="stream">Stream to use instead of opening the file</param>
        public static CryptoStream GetEncCryptoStream(string fname, FileStream stream = null)
        {

            // Without a passed stream, the file is opened with FileMode.Create, which empties any
            // existing content. Disposing the returned CryptoStream also closes this underlying
            // stream.
            if (stream == null)
            {

                stream = new FileStream(fname, FileMode.Create, FileAccess.Write);
            }
            // Only the provider is disposed here; the transform from CreateEncryptor travels with
            // the returned CryptoStream. The caller must call FlushFinalBlock or dispose the
            // stream so that the last padded block is written.
            using (var desc = new DESCryptoServiceProvider
            {
                Key = System.Text.Encoding.ASCII.GetBytes("KEY_HERE"),
                IV = System.Text.Encoding.ASCII.GetBytes("IV__HERE")
            })
            {
                return new CryptoStream(stream, desc.CreateEncryptor(), CryptoStreamMode.Write);
            }

        }
        /// <summary>
        /// Uses the same key and IV as GetEncCryptoStream, so it reads back what that method wrote.
        /// It returns a reader over the decrypted text, and disposing that reader closes the
        /// CryptoStream and the file.
        /// </summary>
        public static StreamReader GetDecCryptoStream(string fname, FileStream stream = null)
        {
            if (stream == null)
            {
                stream = new FileStream(fname, FileMode.Open, FileAccess.Read);

            }
            using (var desc = new DESCryptoServiceProvider
            {
                Key = System.Text.Encoding.ASCII.GetBytes("KEY_HERE"),
                IV = System.Text.Encoding.ASCII.GetBytes("IV__HERE")
            })
            {
                CryptoStream cryptostream = new CryptoStream(stream, desc.CreateDecryptor(), CryptoStreamMode.Read);
                return new StreamReader(cryptostream);
            }


        }

        /// <summary>
        /// Singleton that lock or unlock the configuration
        /// </summary>
        public static void ToggleLockConfig()
        {
            lock (Locker)
            {
                SpewConfig conf = LoadSpewXml();
                // LoadSpewXml returns the shared Config, so IsLocked both reads conf.Locked and
                // may clear it here. While a lock is active the call changes nothing, so a lock
                // cannot be lifted early.
                if (IsLocked == true)
                {
                    return;
                }
                if (conf.Locked)
                {
                    conf.Locked = false;
                }
                else
                {
                    // LastConf becomes now, so IsLocked stays true for LockingSpan from this
                    // moment; for example, a span of 00:25:00 locks for 25 minutes.
                    conf.Locked = true;
                    conf.LastConf = DateTime.Now;
                }
                // Saving also raises SetupFilterListChanged and LockConfigChanged.
                SaveSpewXml(conf);
            }
        }

        /// <summary>
        /// Init the notification to the subscriber of the LockConfigChanged
        /// </summary>
        public static void UpdateLockConfigStatus()
        {
            OnLockConfigChanged(new LockConfigArgs(IsLocked));
        }
        /// <summary>
        /// Singleton loading the xml configuration. It loads the filters, the key value pair
        /// SO ONCE LOADED YOU CAN GET THE INFORMATION WITH THE MANAGER AND ITS NOT NECESSARY TO ACCCESS TO AS XML DOM 
        /// </summary>
        public static SpewConfig LoadSpewXml()
        {
            DateTime lastconf;
            TimeSpan lockingspan;
            lock (Locker)
            {
                XElement spewxml;
                // Throws if the file is missing or can't be decrypted or parsed. The static
                // constructor swallows that exception on the first load.
                using (var stream = GetDecCryptoStream(UserStuff.PathToUserSpewFile(), null))
                {
                    spewxml = XElement.Load(stream);
                    stream.Close();
                }
                // Only FilterList is cleared. Key/value pairs are merged through AddUpdateData, so
                // keys missing from the file keep their earlier values in Config.
                Config.FilterList.Clear();
                
                bool locked = false;
                
                var lockedattr = (string)spewxml.Attribute("locked");
                var lockconfattr = (string)spewxml.Attribute("lockconfig");
                var lastwriteattr = (string)spewxml.Attribute("lastwrite");
                

                // All three lock attributes must be present; otherwise the file counts as unlocked
                // with a zero span. A value that fails to parse falls back on its own: locked
                // becomes false, the span zero and lastwrite now. With a zero span, IsLocked is
                // false at every later moment.
                if (lockconfattr != null && lastwriteattr != null && lockedattr != null)
                {
                    if (!Boolean.TryParse(lockedattr, out locked))
                    {
                        locked = false;
                    }
                    if (!TimeSpan.TryParse(lockconfattr, out lockingspan))
                    {
                        lockingspan = new TimeSpan(0);
                    }
                    if (!DateTime.TryParse(lastwriteattr, out lastconf))
                    {
                        lastconf = DateTime.Now;
                    }
                }
                else
                {
                    lastconf = DateTime.Now;
                    lockingspan = new TimeSpan(0);
                }

                // On the first load in the process the stored lastwrite is dropped, so the span
                // restarts now. For example, a 2-hour lock saved an hour ago runs for 2 more hours
                // after a restart.
                if (_initlastwriteconf == false)
                {
                    lastconf = System.DateTime.Now;
                    _initlastwriteconf = true;
                }
                Config.LockingSpan = lockingspan;
                Config.LastConf = lastconf;
                Config.Locked = locked;

                #region "Pourri de l'implémentation"
                foreach (XElement el in spewxml.Descendants("keyvaluepair"))
                {
                    var key = (string)el.Attribute("key");
                    var value = (string)el.Attribute("value");
                    Config.AddUpdateData(key, value);
                }

                // A filter needs an executable name, a title or both. An unparsable allowedmin or
                // scaleperiod skips that filter after a message box, while a non-numeric
                // typeoflist makes int.Parse throw out of the whole load.
                foreach (XElement el in spewxml.Descendants(Resources.resSpewFileManager_cs0_filter_))
                {

                    var execname = (string)el.Attribute(Resources.resSpewFileManager_cs2_exename_);
                    var title = (string)el.Attribute(Resources.resSpewFileManager_cs3_title_);
                    if (execname != null || title != null)
                    {
                        TimeSpan allowedmin;
                        if (!TimeSpan.TryParse((string)el.Attribute(Resources.resSpewFileManager_cs5_allowedmin_), out allowedmin))
                        {
                            MessageBox.Show(Resources.resSpewFileManager_cs7_Cant_parse_attribute_allowedmin_in_spew_xml_config_file_);
                            continue;
                        }
                        TimeSpan scaleperiod;
                        if (!TimeSpan.TryParse((string)el.Attribute(Resources.resSpewFileManager_cs8_scaleperiod_), out scaleperiod))
                        {
                            MessageBox.Show(Resources.resSpewFileManager_cs10_Cant_parse_attribute_scaleperiod_in_spew_xml_config_file_);
                            continue;
                        }
                        // A filter with no typeoflist attribute gets 0.
                        int typeoflist = 0;
                        var sattr = (string)el.Attribute("typeoflist");
                        if (sattr != null)
                        {
                            typeoflist = int.Parse(sattr);
                        }

                        var curfilter = new SpewFilter
                        {
                            AllowedSpan = allowedmin,
                            ExecutableName = execname,
                            Title = title,
                            CycleTimeSpan = scaleperiod,
                            TypeOfList = typeoflist



                        };

                        Config.FilterList.Add(curfilter);
                    }
                    #endregion

                }
                // Returns the shared instance itself, so a caller's changes apply to Config.
                return Config;
            }
        }

        /// <summary>
        /// Access to the configuration
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddUpdateData(string key, string value)
        {

            Config.AddUpdateData(key, value);

        }

    
        public static List<KeyValuePair<string, string>> GetDictKeyValue()
        {
            return Config.GetDictKeyValue();
        }
        public static string GetData(string key)
        {

            return Config.GetData(key);
        

        }
        /// <summary>
        /// Function saving the configuration file when it is given the new configuration
        /// </summary>
        /// <param name="conf">The configuration to save</param>
        public static void SaveSpewXml(SpewConfig conf = null)
        {

            // Null means the current shared Config is saved.
            if (conf == null)
            {
                conf = Config;
            }
            lock (Locker)
            {

                // Holding both Locker and the config's LockFilterList makes other code that takes
                // LockFilterList wait until the filters are written.
                lock (conf.LockFilterList)
                {
                    ObservableCollection<SpewFilter> savelist = conf.FilterList;
                    XElement xelement = new XElement(Resources.resSpewFileManager_cs11_spew_);
                    xelement.SetAttributeValue("locked", conf.Locked.ToString());
                    xelement.SetAttributeValue("lockconfig", conf.LockingSpan.ToString());
                    xelement.SetAttributeValue("lastwrite", conf.LastConf.ToString());
                

                    #region "Pourri de l'implÃ©mentation"
                    foreach (var pair in conf.GetDictKeyValue())
                    {
                        XElement el = new XElement("keyvaluepair");
                        el.SetAttributeValue("key", pair.Key);
                        el.SetAttributeValue("value", pair.Value);
                        xelement.Add(el);
                    }
                    foreach (SpewFilter filter in savelist)
                    {
                        XElement filterxml = new XElement(Resources.resSpewFileManager_cs12_filter_);
                        filterxml.SetAttributeValue(Resources.resSpewFileManager_cs13_exename_, filter.ExecutableName);
                        filterxml.SetAttributeValue(Resources.resSpewFileManager_cs14_title_, filter.Title);
                        filterxml.SetAttributeValue(Resources.resSpewFileManager_cs15_allowedmin_, filter.AllowedSpan.ToString());
                        filterxml.SetAttributeValue(Resources.resSpewFileManager_cs16_scaleperiod_, filter.CycleTimeSpan.ToString());
                        filterxml.SetAttributeValue("typeoflist", filter.TypeOfList.ToString());
                        xelement.Add(filterxml);
                    }
                    #endregion
                    XDocument save = new XDocument(xelement);

                    // Definitive Path
                    BackupMyFile(UserStuff.PathToUserSpewFile());
                    // The old file is copied to ".bak" before FileMode.Create empties it, so
                    // UnBackupMyFile can bring back the previous contents.
                    using (var stream = GetEncCryptoStream(UserStuff.PathToUserSpewFile(), null))
                    {
                        save.Save(stream);
                        // FlushFinalBlock writes the last padded block; without it the file ends
                        // short and will not decrypt.
                        stream.FlushFinalBlock();
                        stream.Flush();
                        stream.Close();
                    }
                    // Puts the saved list on the shared Config; when conf was another object, its
                    // filter list replaces the current one.
                    Config.FilterList = savelist;
                    OnSetupFilterListChanged(new SetupFilterListArgs());
                    UpdateLockConfigStatus();
                

        }
            }
        }
        /// <summary>
        /// Check that the encrypted configuration file can be read
        /// </summary>
        /// <param name="fname"></param>
        private static bool ValidateSpewFile(string fname)
        {
            // Any exception from opening, decrypting or parsing counts as an unreadable file.
            try
            {
                // The file is opened here and handed in, so GetDecCryptoStream does not open its
                // own path argument.
                using (FileStream filestream = new FileStream(fname, FileMode.Open, FileAccess.Read))
                using (StreamReader stream = GetDecCryptoStream(UserStuff.PathToUserSpewFile(), filestream))
                {
                    XElement spewxml = XElement.Load(stream);

                    stream.Close();
                    if (spewxml == null)
                    {
                        return false;

                    }
                }


            }
            catch
            {
                return false;
            }

            

            return true;
        }

        /// <summary>
        /// A missing source file is skipped quietly, as when no file exists yet. Other I/O failures
        /// show a message, and the save continues.
        /// </summary>
        private static void BackupMyFile(string pathToUserSpewFile)
        {
            try
            {
                File.Copy(pathToUserSpewFile, pathToUserSpewFile + ".bak", true);
            }
            catch (FileNotFoundException)
            {

            }
            catch (IOException e)
            {

                MessageBox.Show("We can't create a backup of your user preference. [Error:" + e + "]");
            }

        }
        /// <summary>
        /// Copies ".bak" over the main file; a missing backup is skipped quietly.
        /// </summary>
        private static void UnBackupMyFile()
        {
            var pathToUserSpewFile = UserStuff.PathToUserSpewFile();
            try
            {
                File.Copy(pathToUserSpewFile + ".bak", pathToUserSpewFile, true);
            }
            catch (FileNotFoundException)
            {

            }
            catch (IOException e)
            {

                MessageBox.Show("We can't create a backup of your user preference. [Error:" + e + "]");
            }

        }
        /// <summary>
        /// Validate the configuration file, restoring the backup when it cannot be read
        /// </summary>
        /// <returns></returns>
        public static bool TryToLoadSpew()
        {
            // After a failure the backup is copied back and checked again after 3 seconds. False
            // is returned even when the backup is readable, and Config is not reloaded here.
            if (ValidateSpewFile(UserStuff.PathToUserSpewFile()))
            {
                return true;
            }
            else
            {
                MessageBox.Show("Hmmm we had a problem loading your encrypted user profile." + "Loading backup file File:" + UserStuff.PathToUserSpewFile() + "");
                UnBackupMyFile();
                Thread.Sleep(3000);
                if (!ValidateSpewFile(UserStuff.PathToUserSpewFile()))
                {
                    MessageBox.Show("FATAL ERROR we cant load your user profile. Please re-install Seriousd");
                }
                return false;
            }
        }


        public static event EventHandler<SetupFilterListArgs> SetupFilterListChanged;
        // La méthode statique qui appelle l'évènement


        public static void OnSetupFilterListChanged(SetupFilterListArgs e)
        {
            if (SetupFilterListChanged != null)
            {
                SetupFilterListChanged(null, e);
            }
        }

        /// <summary>
        /// Time left is LastConf + LockingSpan - now. Under one minute only the seconds part is
        /// shown; for example, 45.5 s shows 45. Otherwise whole hours and the minutes part are
        /// shown; for example, 2 h 5 min 30 s shows 02 and 05.
        /// </summary>
        public static void NotifyUserIsLocked()
        {
            TimeSpan tp;
            DateTime lastconf = Config.LastConf;
            tp = lastconf.Add(Config.LockingSpan).Subtract(DateTime.Now);
            if (tp.TotalMinutes < 1)
            {
                MessageBox.Show(string.Format(
                    "Sorry. Seriousd is locked. It will unlock in {0:D2} secondes", tp.Seconds));
                return;
            }
            MessageBox.Show(string.Format(
                "Sorry. Seriousd is locked. It will unlock in {0:D2} hours  and {1:D2} minutes",
                (int)tp.TotalHours, tp.Minutes));
        }
    }
}
