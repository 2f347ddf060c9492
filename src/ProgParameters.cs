namespace MiniPomo
{
    public class ProgParameters
    {
        //********************************************
        // Progs Metrics
        //********************************************

        //To be used from seriousd
        public static string DownloadUrlSeriousd
        {
            get { return "http://www.toolsite.example/index.php?p=69"; }
        }

        public static string HelpUrlSeriousd
        {
            get { return "http://www.toolsite.example/index.php?cat=3"; }
        }


        public static string UpdateUrl
        {
            get { return "http://www.toolsite.example/seriousd/freeversion.txt";}
        }
        public static string EmptyTaskName
        {
            get { return Properties.Resources.resProgParameters_cs4_; }
        }
        /// <summary>
        /// Seconds between time tracking entries, matching the 60-second re-notify value below.
        /// </summary>
        public static int TimeTrackingEntryPolling
        {
            get { return 60; }
        }

        //How much time with User Really have to spend before we start to track something focused.
        public static double TimeTrackerFocusRatio
        {
            get { return 0.5; }
        }

        /// <summary>
        /// Milliseconds: 15 seconds expressed as 15*1000.
        /// </summary>
        public static double MiniTopSpewPoll
        {
            get { return 15*1000; }
        }
        /// <summary>
        /// Mutable at runtime through TrackerListSize, unlike the other settings here.
        /// </summary>
        private static int _trackerListSize = 3;

        //Number of thin stored in the list of the interesting trackers
        public static int TrackerListSize
        {
            get { return _trackerListSize; }
            set { _trackerListSize = value; }
        }

        public static readonly string DatabaseFileName = Properties.Resources.resProgParameters_cs0_seriousdb_sdf_;

        public static readonly string SpewFileNameXml = Properties.Resources.resProgParameters_cs1_spew_xml_;
        public static readonly string PomodoroNameXml = Properties.Resources.resProgParameters_cs2_Pomodoro_xml_;

        public static readonly string TagSound = Properties.Resources.resProgParameters_cs3_sound_;

        //Number of second between taking a new sample and verifing core rules
        public static int WindowsPollingFreq
        {
            get
            {
                return 3;
            }
        }

        
        public static int ReNotifyTimeout
        {
          get { return 60;}
        }
        
        //How many pomodoro I should do before the end of session
        public const int NumPomoCycle = 4;


        /// <summary>
        /// Break and work lengths are in minutes: 25 of work, 5 short break, 30 long break after
        /// NumPomoCycle pomodoros.
        /// </summary>
        public const double TimeLongBreak = 30;

        public const double TimeSmallBreak = 5;

        public const double TimePomoAtWork = 25;


        public const int UpdatePollTime = 15;
        //Polling when in Command Mode Trigger (ANTI SPEWING)
        //Don't sounds both UI and DB
        public const int SoundPollCycle = 5;
        /// <summary>
        /// 300 seconds, five minutes without activity before the user counts as away.
        /// </summary>
        public const int SecondsBeforeAway = 300;

    }
}
