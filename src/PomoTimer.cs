using System;
using System.Windows.Threading;
using MiniPomo.Source.ConfigAndPreference;

namespace MiniPomo
{
    
    /// <summary>
    /// Implementation of all the rules for the pomo timer.
    /// It also has to notify pomolvlwindow in which stage of the state machine we are.
    /// </summary>
    
    public class InfoCtxMinuteLeftArgs : EventArgs   // Class Arg
    {
        public InfoCtxMinuteLeftArgs(int i, int sec, int completion)
        {
            MinuteLeft = i;
            SecondsLeft = sec;
            ProgressionPct = completion;
        }
        public int MinuteLeft { get; set; }
        public int SecondsLeft { get; set; }
        public int ProgressionPct { get; set; }
    }

  /// <summary>
  /// Counts down the minutes of one pomo state, one Tick per second, and raises
  /// InfoCtxMinuteChanged on every Tick, including the final one.
  /// </summary>
  class PomoTimer
  {
    private readonly DispatcherTimer _mTimer = new DispatcherTimer();  // !!NO race condition: mine is the dispatcher
    public event EventHandler<InfoCtxMinuteLeftArgs> InfoCtxMinuteChanged;
    public int MinuteLeft;
    public int Progression;
    public int SecondsLeft;
    private int _secondsRun;
    private int _secondsTotal;

    public PomoTimer()
    {
      _mTimer.Tick += m_Timer_Tick;
    }
      public bool Running()
      {
          return _mTimer.IsEnabled;
      }
    /// <summary>
    /// Raised only when someone has subscribed.
    /// </summary>
    protected virtual void OnInfoCtxMinuteChanged(InfoCtxMinuteLeftArgs arg)
    {
      if (InfoCtxMinuteChanged != null)
      {
        InfoCtxMinuteChanged(this, arg);
      }
    }

    public static int Minute2Sec(int minute)
    {
      return minute * 60;
    }

    public static int Sec2Minute(int sec)
    {
      return sec / 60;
    }

    /// <summary>
    /// Splits seconds into minutes and remainder, e.g. 125 seconds gives 2 minutes and 5 seconds.
    /// </summary>
    public static void BeautyTime(int sec, out int toMinute, out int toSeconds)
    {
      toMinute = sec / 60;
      toSeconds = sec % 60;
    }

    public void TimeIt(UserPreference pref, int pomoState)
    {
      _mTimer.Interval = new TimeSpan(0, 0, 1);
      int minute = 0;
      //http://stackoverflow.com/questions/2359374/de-backing-dependency-properties-in-c-sharp

      minute = pref.GetTimerByPomoState(pomoState);



      // TimeIt only sets the total and does not start the timer. For example, 25 minutes gives
      // 1500 seconds.
      _secondsTotal = Minute2Sec(minute);
      MinuteLeft = minute;
    }

    public void Start()
    {
      if (_mTimer == null)
      {
        return;
      }
      _mTimer.Start();
      // The first Tick counts this to 0, so the countdown starts at its full time.
      _secondsRun = -1;
      // This first Tick runs inside Start. A state of 0 minutes therefore ends with Progression
      // 100 before Start returns.
      Tick();
    }

    public void Stop()
    {
      if (_mTimer == null)
      {
        return;
      }
      // Stop clears the counters without raising InfoCtxMinuteChanged.
      MinuteLeft = 0;
      Progression = 0;
      SecondsLeft = 0;
      _mTimer.Stop();
    }

    private void m_Timer_Tick(object sender, EventArgs e)
    {
      Tick();
    }

    private void Tick()
    {
      _secondsRun++;

      // Convert the timer's current value to seconds.
      int minuteLeft;
      int secondLeft;
      int secondsLeft = _secondsTotal - _secondsRun;

      // Convert the timer's current value to minutes and seconds.
      BeautyTime(secondsLeft, out minuteLeft, out secondLeft);
      MinuteLeft = minuteLeft;

      SecondsLeft = secondLeft;
      // Progression stays 0 for the first two Ticks and for totals of one second or less. For
      // example, 750 of 1500 seconds gives 50.
      if (_secondsRun > 1 && _secondsTotal > 1)//http://thedailywtf.com/Articles/Rounding-Error.aspx cf ROUND FUNCTION FAIL
      {
        Progression = (int)(((double)_secondsRun) / ((double)_secondsTotal) * 100);
      }
      else
      {
        Progression = 0;
      }

      //We use the max here a bit unusual but heh...
      if (_secondsRun >= _secondsTotal)
      {
        // At the end, the timer stops and Progression is forced to 100. SecondsLeft keeps the 0
        // computed when run equals total.
        _mTimer.Stop();
        Progression = 100;
        MinuteLeft = 0;
        OnInfoCtxMinuteChanged(new InfoCtxMinuteLeftArgs(MinuteLeft, SecondsLeft, Progression));
      }
      else
      {
        OnInfoCtxMinuteChanged(new InfoCtxMinuteLeftArgs(MinuteLeft, SecondsLeft, Progression));
      }
    }
  }
}
