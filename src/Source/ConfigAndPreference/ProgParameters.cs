/*
 * Holds application-wide settings as constants, read-only properties and static fields, which
 * other code reads directly. The timing, cycle and polling values are fixed at compile time, and
 * the file names come from resource strings that are read once when the type initializes.
 * TrackerListSize and MinFocus have setters, and MaxCachedTimeEntriesBeforeUpdate and
 * TimeLineWindow are plain public fields, so any code can change these four at runtime and every
 * later reader sees the new value.
 */
namespace MiniPomo.Source.ConfigAndPreference
{
    public class ProgParameters
    {
        public const int SoundPollCycle = 5;
        /// <summary>
        /// Evaluates to 300.
        /// </summary>
        public const int SecondsBeforeAway = 5*60;
        public const int NumPomoCycle = 4;
        public const double TimeLongBreak = 30;
        public const double TimeSmallBreak = 5;
        public const double TimePomoAtWork = 25;
        public const int UpdatePollTime = 15;
        public static string DownloadUrlSeriousd
        {
            get { return "http://pomo-vendor.example/index.php?p=69"; }
        }
        public static string HelpUrlSeriousd
        {
            get { return "http://pomo-vendor.example/index.php?cat=3"; }
        }
        public static string UpdateUrl
        {
            get { return "http://pomo-vendor.example/seriousd/freeversion.txt"; }
        }

        /// <summary>
        /// These are static readonly fields rather than constants, so they take whatever the
        /// resource strings hold when the type initializes.
        /// </summary>
        public static readonly string DatabaseFileName = Properties.Resources.resProgParameters_cs0_seriousdb_sdf_;
        public static readonly string SpewFileNameXml = Properties.Resources.resProgParameters_cs1_spew_xml_;
        public static readonly string PomodoroNameXml = Properties.Resources.resProgParameters_cs2_Pomodoro_xml_;
        public static readonly string TagSound = Properties.Resources.resProgParameters_cs3_sound_;

        public static string EmptyTaskName
        {
            get { return Properties.Resources.resProgParameters_cs4_; }
        }
        public static int TimeTrackingEntryPolling
        {
            get { return 60; }
        }
        /// <summary>
        /// This backing field is assigned only through TrackerListSize and starts at 3.
        /// </summary>
        private static int _trackerListSize = 3;
        public static double TimeTrackerFocusRatio
        {
            get { return 0.5; }
        }
        public static double MiniTopSpewPoll
        {
            get { return 15000; }
        }
        
        public static int TrackerListSize
        {
            get { return _trackerListSize; }
            set { _trackerListSize = value; }
        }
        public static int WindowsPollingFreq
        {
            get { return 3; }
        }

        public static int ReNotifyTimeout
        {
            get { return 60; }
        }

        /// <summary>
        /// Mirrors UpdatePollTime, currently 15, so changing that constant changes this value too.
        /// </summary>
        public static int RewindSpewedTimeBySeconds
        {
            get { return UpdatePollTime; }
        }        
        private static int _minFocus = 60;

        public static int MinFocus
        {
            get { return _minFocus; }
            set { _minFocus = value; }
        }

        public static double NumEvents
        {
            get { return 180; }
        }
        
        public static int MaxPoints
        {
            get { return 120; }
        }        
        /// <summary>
        /// These two are mutable public fields, not constants, so their values can change at
        /// runtime.
        /// </summary>
        public static int MaxCachedTimeEntriesBeforeUpdate = 3;
        public static int TimeLineWindow = 2;
    }
}
