/*
 * Keeps a running score that grows while a pomodoro is tracked. A 200 ms timer adds the product of
 * a task multiplier and a focus multiplier on each tick. Completed pomodoros raise the task
 * multiplier, staying in one application raises the focus multiplier, and moving on to a new task
 * can add a 10% bonus. Each score change is ranked against three stored top scores, raised as
 * ScoreChanged, and fed into a level value, while an hourly timer stores the score; timer
 * callbacks and the bonus share one lock.
 */
using System;
using System.Timers;
using MiniPomo.Source.Database;
using MiniPomo.Source.UtilsAndLog;
using MiniPomo.Source.WindowsXaml;

namespace MiniPomo
{
  public class DayAndScore
  {
    public DayAndScore() { }
    
    public DateTime Day { get; set; }
    public long Score { get; set; }

    private double _distance;

    public double Distance
    {
      get { return _distance; }
      set { _distance = value; }
    }

    public bool UpScore
    {
      get { return _distance > 0; }
    }
  }
  
  public class ScoreArgs : EventArgs
  {
    public ulong Score;
    public bool NewHighScore;
    public int Placement;
    public TopScore TopScore;
    public int Multi;
    public ScoreArgs(ulong value, double multiplier, int placement, bool newhighscore, TopScore topscore)
    {
      Score = value;
      NewHighScore = newhighscore;
      Placement = placement;
      this.TopScore = topscore;
      // Multi is the multiplier rounded to one decimal, times ten, as an integer: 9.0 gives 90 and
      // 1.5 gives 15.
      Multi = (int)(Math.Round(multiplier, 1)*10);
    }
  }
  
  public class HighScore
  {
    public event EventHandler<ScoreArgs> ScoreChanged;

    private ulong _bonusEndTask;

    /// <summary>
    /// Checks slots 1, 2 and 3 in order and places the score in the first one it beats, moving the
    /// lower ones down. Returns +n when slot n is beaten, -n when empty slot n is filled, and 0
    /// otherwise or when no top score was loaded.
    /// </summary>
    public int ClassifyScore(ulong hiscore)
    {
      if (_topscore == null)
      {
        return 0;
      }

      if (_topscore.number1 != null)
      {
        if (hiscore > (decimal)_topscore.number1.Value)
        {
          // The beaten scores move down one slot, and this session's own lower entry is dropped.
          if (_placement > 1)
          {
            // Example: a session ranked 3 that beats slot 1 moves the old slot 2 to 3 and the old
            // slot 1 to 2, while a session ranked 2 only moves the old slot 1 into slot 2, over
            // its own entry.
            if (_placement > 2) _topscore.number3 = _topscore.number2;
            _topscore.number2 = _topscore.number1;
          }
          _topscore.number1 = (long)hiscore;
          return +1;
        }
      }
      else
      {
        _topscore.number1 = (long)hiscore;
        return -1;
      }

      if (_topscore.number2 != null)
      {
        if (hiscore > (decimal)_topscore.number2.Value)
        {
          if (_placement > 2) _topscore.number3 = _topscore.number2;
          _topscore.number2 = (long)hiscore;
          return +2;
        }
      }
      else
      {
        _topscore.number2 = (long)hiscore;
        return -2;
      }

      if (_topscore.number3 != null)
      {
        if (hiscore > (decimal)_topscore.number3.Value)
         {
          _topscore.number3 = (long)hiscore;
          return +3;
        }
      }
      else
      {
        _topscore.number3 = (long)hiscore;
        return -3;
      }

      return 0;
    }

    public void OnScoreChanged(ScoreArgs e)
    {
      if (ScoreChanged != null)
        ScoreChanged(this, e);
    }


    private string _currentExecutable;
    private DateTime _lastfocusTimeStart;
    private Guid _currTaskuid;
    private int _currPomoDone;
    private int _currPomoLen;
    public long LevelStep = 54000;

    private readonly System.Timers.Timer _timertick = new System.Timers.Timer();
    private readonly System.Timers.Timer _hourlytick = new System.Timers.Timer();

    ulong _score = 1;

    /// <summary>
    /// The unique global score value
    /// </summary>
    public ulong Score
    {

      get { return _score; }
      set
      {
        _score = value;

        // A negative result (an empty slot filled) ranks the same as beating that slot, so only
        // the slot number is kept.
        int placement = ClassifyScore(value);
        int rank = Math.Abs(placement);
        bool newHiScore = false;
        if (rank != 0)
        {
          // _placement starts at 2600, so the first ranked classification always counts as a new
          // high score; after that, only climbing to a better slot does.
          if (rank < _placement)
          {
            newHiScore = true;
            _placement = rank;
          }
        }

        OnScoreChanged(new ScoreArgs(value, ScoreMultiplier, _placement, newHiScore, _topscore));

      }
    }

    double _focustimemultiplier = 1.0;
    public double FocusTimeSpanMultiplier
    {

      get
      {
        if (_focustimemultiplier > 1.0)
        {
          return _focustimemultiplier;
        }
        else
        {
          return 1.0;
        }
      }
      set { _focustimemultiplier = value; }
    }

    double _taskMultiplier = 1.0;
    public double TaskMultiplier
    {
      get
      {
        if (_taskMultiplier > 1.0)
        {
          return _taskMultiplier;
        }
        else
        {
          return 1.0;
        }

      }
      set { _taskMultiplier = value; }
    }

    public double ScoreMultiplier
    {
      // Both factors read back as at least 1.0, so the product is at least 1; a task multiplier of
      // 2 and a focus multiplier of 4.5 give 9.
      get { return TaskMultiplier * FocusTimeSpanMultiplier; }
    }

    private int _placement = 2600;
    private readonly TopScore _topscore;
    private readonly DbLogging _db;

    public HighScore(DbLogging db)
    {
      _timertick.Interval = 200;
      _timertick.Elapsed += TimertickElapsed;
      _hourlytick.Interval = 1000 * 3600; //HOUR
      _hourlytick.Elapsed += _hourlytick_Elapsed;
      _hourlytick.Start();
      // Without a database no top scores load, so ClassifyScore always returns 0 and nothing is
      // stored or saved.
      if(db !=null)
      {
        _topscore = db.GetTopScore();
        WholeScoreToProgress = db.WholeScore();
        _db = db;
      }
    }

    void _hourlytick_Elapsed(object sender, ElapsedEventArgs e)
    {
      lock (_scorelock)
        if (_db != null)
        {
          _db.AddScore(Score, System.DateTime.Now);
        }
    }

    /// <summary>
    /// The timers fire on thread-pool threads, and a tick can overlap another or a slow save, so
    /// score updates and the database calls go one at a time.
    /// </summary>
    private readonly object _scorelock = new object();
    long _tickcounter = 0;
    private void TimertickElapsed(object sender, ElapsedEventArgs e)
    {
      lock (_scorelock)
      {
        // The cast to uint truncates, so a multiplier of 1.9 still adds 1 point per tick; at 200
        // ms per tick a multiplier of 1 adds 5 points a second.
        uint myScore = (uint)(ScoreIncrementalBaseUnit * ScoreMultiplier);
        Score += myScore;

        WholeScoreToProgress += myScore;

        Evilog.L(string.Format(Properties.Resources.resHighScore_cs3_HighScore_Multiplier_0_FocusTimeSpanMultiplier_1__bonusEndTask_2_3_,
                               TaskMultiplier,
                               FocusTimeSpanMultiplier,
                               _bonusEndTask,
                               Score), Evilog.INFO);
        // The counter is checked before it increments, so the first tick saves, and then every
        // 1000th tick, about every 200 seconds.
        if (_tickcounter % 1000 == 0 && _db != null)
        {
          _db.SaveChanges();
        }
        ++_tickcounter;
      }
    }

    protected static double ScoreIncrementalBaseUnit
    {
      get
      {
        return 1.0;
      }
    }

    public void UserInteruptTracking()
    {
      TaskMultiplier = 1;
      FocusTimeSpanMultiplier = 1;
      _bonusEndTask = 0;

      _timertick.Stop();
    }

    /// <summary>
    ///   Requierd after UserInteruptTracking
    /// </summary>
    public void PomoTaskStart()
    {
      _timertick.Start();
    }


    public void PomoTaskCompleted(PomoTask p)
    {
      _timertick.Stop();
      // The bonus is judged on the previous task: it applies only when this pomodoro belongs to a
      // different task and the previous one had between 1 and its PomoLen pomodoros done.
      if (_currTaskuid != p.Uid)
      {
        if (_currPomoDone > 0 && _currPomoDone <= _currPomoLen)
        {
          AddWholeTaskCompletionBonus();
        }
      }

      TaskMultiplier += 1.0;
      _currTaskuid = p.Uid;
      _currPomoDone = p.PomoDone;
      _currPomoLen = p.PomoLen;
    }

    public void AddWholeTaskCompletionBonus()
    {
      lock (_scorelock)
      {
        // Integer division: a score of 95 gets a bonus of 9.
        ulong bonus = _score / 10;
        Score += bonus;
      }
    }


    public void CurrentFocus(string executableName)
    {
      if (executableName == null)
      {
        return;
      }
      // Switching application, the first call included, restarts the focus clock and resets the
      // multiplier; on the same application the multiplier becomes elapsed minutes plus one, so
      // 2.5 minutes gives 3.5.
      if (_currentExecutable != executableName)
      {
        _lastfocusTimeStart = System.DateTime.Now;
        _focustimemultiplier = 1.0;
      }
      else
      {
        TimeSpan span = System.DateTime.Now.Subtract(_lastfocusTimeStart);
        FocusTimeSpanMultiplier = span.TotalMinutes + 1;
      }
      _currentExecutable = executableName;
    }

    public long XpProgress { get; set; }
    public ulong Level { get; set; }

    double _wholeScoreToProgress;
    public double WholeScoreToProgress
    {
      get { return _wholeScoreToProgress; }

      set
      {
        _wholeScoreToProgress = value;
        // Level is the count of whole LevelStep units and XpProgress the percent toward the next
        // one; 81000 with a step of 54000 gives Level 1 and 50. At 5 points a second, one step
        // takes three hours.
        double levelstep = value / LevelStep;
        Level = (ulong)levelstep;
        XpProgress = (long)((levelstep - Level) * 100);
      }
    }
  }
}
