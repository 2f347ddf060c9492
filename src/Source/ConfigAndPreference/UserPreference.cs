using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo.Source.ConfigAndPreference
{
    /// <summary>
    /// The user's pomodoro durations, in minutes, and the number of pomodoros between long breaks.
    /// </summary>
    public class UserPreference
    {
        public double TimePomoAtWork { get; set; }
        public double TimeSmallBreak { get; set; }
        public double TimeLongBreak { get; set; }
        public int NumPomoCycle { get; set; }

        public static void SetupDefault(UserPreference p)
        {
            p.TimePomoAtWork = ProgParameters.TimePomoAtWork;
            p.TimeSmallBreak = ProgParameters.TimeSmallBreak;
            p.TimeLongBreak = ProgParameters.TimeLongBreak;
            p.NumPomoCycle = ProgParameters.NumPomoCycle;
        }

        /// <summary>
        /// Whole minutes of the period that a TaskTracker state starts; 0 for any other state.
        /// </summary>
        public int GetTimerByPomoState(int pomoState)
        {
            switch (pomoState)
            {
                case TaskTracker.PomoInProgress:
                    return (int)TimePomoAtWork;
                case TaskTracker.PomoSmallBreak:
                    return (int)TimeSmallBreak;
                case TaskTracker.PomoLongBreak:
                    return (int)TimeLongBreak;
                default:
                    Evilog.L(Properties.Resources.resUserPreference_cs0_Wrong_TaskTracker_Pomo_state_ + pomoState, Evilog.ERROR);
                    return 0;
            }
        }
    }

    public static class PreferenceHelper
    {
        public static long ToMillisec(double minutes)
        {
            return (long)(minutes * 60 * 1000);
        }
    }
}
