using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using MiniPomo.Source.ConfigAndPreference;

namespace MiniPomo
{
  /// <summary>
  /// Runs the work/break loop on a BackgroundWorker thread; pause and resume arrive from other
  /// threads through _locker and m_interupted.
  /// </summary>
  internal class TaskTracker
  {
    #region Const definitions
    // Value Update Rate
    public const int RateRefresh = 100;
    // all the state types
    public const int PomoNotStarted = 0;
    public const int PomoInProgress = 1;
    public const int PomoSmallBreak = 2;
    public const int PomoLongBreak = 3;
    public const int PomoInPause = 4;
    /// <summary>
    /// Not used in the code shown; it is a bit above the small state numbers 0 to 5, not one of
    /// them.
    /// </summary>
    public const int PomoOvertimeBitFlag = 256;
    public const int PomoCanceled = 5;
    public const int UserNoUserConnected = -1;
    public const int UserContinueTask = 0;
    public const int UserGetNextTask = 1;
    #endregion

    #region private fields

    /// <summary>
    /// Guarded by _locker; it is only read or written inside a lock, apart from the check after
    /// StartTask's lock is released.
    /// </summary>
    private bool m_interupted = false;
    private int _state;

    #endregion
    public readonly object _locker = new object();
    public UserPreference Preference { get; set; }
    public PomoTask CurrPomoTask { get; set; }
    public int TotalPomodoroStarted { get; set; }
    public int TotalTaskStarted { get; set; }
    public int TotalDone = 0;
    public int TotalPomo = 0;

    public BackgroundWorker MyBackgroundWorker { get; set; }
    public DoWorkEventArgs MyWorkEvent { get; set; }

    public IGuiAskNextTask DialogAskNextTask { get; set; }

    #region Construct & Util methods
    public TaskTracker(IGuiAskNextTask dialognexttask = null)
    {
      var default_pref = new UserPreference();
      // Set before any run, so the loop never divides by a null preference cycle.
      UserPreference.SetupDefault(default_pref);
      Preference = default_pref;

      // init data used for calculation
      TotalPomodoroStarted = 0;
      TotalTaskStarted = 0;

      if (dialognexttask != null) DialogAskNextTask = dialognexttask;
    }//TaskTracker()

    // update sum of [length] of the task, and [done] of the task
    public void UpdateStats(ref List<PomoTask> tasks)
    {
      TotalPomo = tasks.Sum(x => x.PomoLen);
      TotalDone = tasks.Sum(x => x.PomoDone);
    }//UpdateStats()

    #endregion

    #region events
    public event EventHandler<PomoStateChangedArgs> PomoStateChanged;
    public event EventHandler<PomoTaskChangedArgs> PomoTaskChanged;
    public event EventHandler<PomoTrackingDoneArgs> PomoTrackingDoneChanged;

    #endregion

    #region OnEvents methods
    protected virtual void OnPomoStateChanged(PomoStateChangedArgs e)
    {
      EventHandler<PomoStateChangedArgs> handler = PomoStateChanged; // Copy to a temporary variable to be thread-safe.
      if (handler != null)
        handler(this, e);
    }//OnPomoStateChanged()

    protected virtual void OnPomoTaskChanged(PomoTaskChangedArgs e)
    {
      EventHandler<PomoTaskChangedArgs> handler = PomoTaskChanged; // Copy to a temporary variable to be thread-safe.
      if (handler != null)
        handler(this, e);
    }//OnPomoTaskChanged()

    /// <summary>
    /// on work done will call this
    /// </summary>
    /// <param name="e"></param>
    protected virtual void OnPomoTrackingDoneChanged(PomoTrackingDoneArgs e)
    {
      EventHandler<PomoTrackingDoneArgs> handler = PomoTrackingDoneChanged; // Copy to a temporary variable to be thread-safe.
      if (handler != null)
        handler(this, e);
    }//OnPomoTrackingDoneChanged()
    #endregion

    #region render GUI
    public int State
    {
      get { return _state; }
      set
      {
        _state = value;
        // Raised on the worker thread, so GUI handlers must marshal to the dispatcher themselves.
        OnPomoStateChanged(new PomoStateChangedArgs(value));
      }
    }//State

    /// <summary>
    /// return 0 - continue the task
    /// return 1 - get new task.
    /// </summary>
    /// <param name="task"></param>
    /// <returns></returns>
    private int AskUserWhatNext(PomoTask task)
    {
      // if GUI controller handles this.
      if (DialogAskNextTask != null)
      {
        // Returning true means move on; false keeps the same task for another pomodoro.
        if (DialogAskNextTask.AskNextTask(ref task))
          return UserGetNextTask;
        return UserContinueTask;
      }
      //  no GUI controller attached.
      else return UserNoUserConnected;
    }
    #endregion

    #region task task task loop and break
    private void LoopTracking(IEnumerable<PomoTask> tasks)
    {
      // get a fresh start
      TotalPomodoroStarted = 0;
      // Copies the argument so later changes to the caller's collection do not shift the index
      // used by GetNextTask.
      var masterlist = new List<PomoTask>(tasks);

      // update static stats of the workload
      UpdateStats(ref masterlist);
      // just about done.
      if (masterlist.Count <= 0)
        return;
      int currloopindex = 0;
      CurrPomoTask = GetNextTask(ref masterlist, ref currloopindex);
      do
      {
        if (IsCancelling()) return;
        StartTask();
        if (IsCancelling()) return;

        // Counted only after StartTask returns with no cancellation pending; a cancelled pomodoro
        // adds nothing.
        CurrPomoTask.PomoDone++;
        UpdateStats(ref masterlist);
        OnPomoTaskChanged(new PomoTaskChangedArgs(CurrPomoTask));

        // The first pomodoro has the counter at 0, so it gets a long break. With a cycle of 4 the
        // pattern is long, small, small, small, long. A NumPomoCycle of zero throws.
        if (TotalPomodoroStarted % Preference.NumPomoCycle != 0)
          SmallBreak();
        else LongBreak();
        if (IsCancelling()) return;

        // With no dialog attached the answer is -1, so the same task repeats until cancelled.
        if (AskUserWhatNext(CurrPomoTask) == UserGetNextTask)
          // when running out of task to do, break while loop
          if ((CurrPomoTask = GetNextTask(ref masterlist, ref currloopindex)) == null)
          {
            // Passes the original argument rather than the copy, so handlers see the caller's
            // collection.
            OnPomoTrackingDoneChanged(new PomoTrackingDoneArgs(tasks));
            return;
          }

        StaticWin32HelperDesktop.ShowTheDesktop();
        TotalPomodoroStarted++;
      } while (true);
    }//LoopTracking()

    public void SmallBreak()
    {
      State = PomoSmallBreak;
      long ms = PreferenceHelper.ToMillisec(Preference.TimeSmallBreak);
      int i = 0;
      // Whole 100 ms ticks only: a 1050 ms break runs 10 ticks, which is 1000 ms.
      while (i++ < ms / RateRefresh)
      {
        Thread.Sleep(RateRefresh);
        if (IsCancelling()) return;
      }
    }//SmallBreak()

    public void LongBreak()
    {
      State = PomoLongBreak;
      long ms = PreferenceHelper.ToMillisec(Preference.TimeLongBreak);
      int i = 0;
      while (i++ < ms / RateRefresh)
      {
        Thread.Sleep(RateRefresh);
        if (IsCancelling()) return;
      }
    }//LongBreak()

    #endregion

    #region Task processing and interruption

    /// <summary>
    /// Also marks the DoWork result as cancelled, so RunWorkerCompleted reports Cancelled.
    /// </summary>
    public bool IsCancelling()
    {
      if (MyBackgroundWorker == null) return false;
      if (MyWorkEvent == null) return false;

      if (MyBackgroundWorker.CancellationPending)
        MyWorkEvent.Cancel = true;
      return MyBackgroundWorker.CancellationPending;
    }//IsCancelling()

    public void StartTask(BackgroundWorker parentWorker, DoWorkEventArgs ev)
    {
      MyBackgroundWorker = parentWorker;
      MyWorkEvent = ev;
      StartTask();
    }//StartTask()
    
    public void StartTask()
    {
      if (IsCancelling()) { return; }

      State = PomoInProgress;
      long ms = PreferenceHelper.ToMillisec(Preference.TimePomoAtWork);
      int i = 0;
      lock (_locker)
      {
        while (!m_interupted)
        {
          if (IsCancelling()) {return;}
          // Wait returns true only when pulsed, so a pause or resume does not advance the tick
          // count; only timeouts do.
          if (!Monitor.Wait(_locker, RateRefresh)) // no pasuse
          {
            i++;
            // Wait timeouts add up beyond 100 ms apiece, so a pomodoro lasts at least its set
            // time.
            if (i > ms / RateRefresh) { return; }
          }
          // else case - pause case
        }//while
      }
      if (m_interupted)
      {
        State = PomoCanceled;
        WaitForResume();
        // Restarts with a fresh count, so a paused pomodoro starts over from zero rather than
        // continuing. Each pause adds a stack level.
        StartTask();
      }
    }//StartTask()

    public void InteruptPomodoro()
    {
      lock (_locker)
      {
        m_interupted = true; // confirm the flag
        // Wakes the Wait in StartTask so the pause takes effect at once instead of at the next
        // tick.
        Monitor.Pulse(_locker);
      }
    }//InteruptPomodoro()

    public void ResumePomodoro()
    {
      lock (_locker)
      {
        m_interupted = false; // confirm the flag
        // Wakes WaitForResume; Pulse wakes only one waiter.
        Monitor.Pulse(_locker);
      }
    }//ResumePomodoro()
 
    public void WaitForResume()
    {
      lock (_locker)
      {
        // Loops so a wakeup that leaves the flag still set waits again; a cancel ends the wait at
        // the next tick.
        while (m_interupted && !IsCancelling())
          Monitor.Wait(_locker, RateRefresh);
      }
    }//WaitForResume()

    #endregion

    #region task getting

    /// <summary>
    /// Gets the next task, or null when there is none left.
    /// </summary>
    /// <param name="masterlist"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public static PomoTask GetNextTask(ref List<PomoTask> masterlist, ref int index)
    {
      // Advances index past the returned task, so repeated calls walk the list once and then
      // always return null.
      if (index < masterlist.Count)
        return masterlist[index++];
      return null;
    }//GetNextTask()

    #endregion

    #region background worker
    public void StartTracking(object sender, DoWorkEventArgs tasks)
    {
      MyBackgroundWorker = sender as BackgroundWorker;
      MyWorkEvent = tasks;
      // params - List<PomoTask> masterlist
      LoopTracking((IEnumerable<PomoTask>)tasks.Argument);
    }//StartTracking()
    #endregion
  }// class TaskTracker
}// namespace
