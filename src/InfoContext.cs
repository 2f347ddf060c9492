/*
 * Holds the timer, task, score and progress values a view binds to, and each setter raises
 * PropertyChanged so the bindings refresh. Several read-only properties are built from the stored
 * ones: TimeLeft, CurrTaskName, CurrStateName, Number1 to Number3, TaskCompletion and
 * TotalCompletion. The setters of their sources therefore raise those names as well. All
 * notifications go through OnPropertyChanged, which does nothing while no handler is attached.
 * Percentages are truncated to whole numbers and fall back to "0%" when either count is below one.
 */
using System;
using System.Timers;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using MiniPomo;
using MiniPomo.Source.DataStructure;

namespace MiniPomo
{
    public class InfoContext : INotifyPropertyChanged
    {
        private int _minuteCounter;
        public int MinuteCounter
        {
            get { return _minuteCounter; }
            set
            {
                _minuteCounter = value;
                OnPropertyChanged("MinuteCounter");
            }
        }

        private int _secondCounter;
        public int SecondCounter
        {
            get { return _secondCounter; }
            set
            {
                _secondCounter = value;
                OnPropertyChanged("SecondCounter");
                // TimeLeft is built from both counters, so a change of seconds also refreshes the
                // formatted text.
                OnPropertyChanged("TimeLeft");
            }
        }

        private int _sessioncompletionpercent;
        public int SessionCompletion
        {
            get { return _sessioncompletionpercent; }
            set
            {
                _sessioncompletionpercent = value;
                OnPropertyChanged("SessionCompletion");
            }
        }

        public String TimeLeft
        {
            get
            {
                int mins = MinuteCounter;
                // D2 pads each part to at least two digits, so 5 minutes and 7 seconds gives
                // "05:07". Values of 100 or more print all their digits, e.g. "120:00".
                return mins.ToString("D2") + ":" + SecondCounter.ToString("D2");
            }
        }

        public string CurrTaskName
        {
            get
            {
                // Placeholder text is returned when there is no task or the task has no name, so
                // the bound label never shows an empty value from a null.
                if (CurrTask != null && CurrTask.TaskName!=null)
                {
                    return CurrTask.TaskName;
                }
                else
                {
                    return "No task in progress";
                }
            }
        }

        private PomoTask _currTask;
        public PomoTask CurrTask
        {
            get { return _currTask; }
            set
            {
                _currTask = value;
                // These derived properties read CurrTask, so they are raised here. TotalCompletion
                // also depends on TotalDone and TotalPomo, whose setters raise it too.
                OnPropertyChanged("CurrTask");
                OnPropertyChanged("TaskCompletion");
                OnPropertyChanged("TotalCompletion");
                OnPropertyChanged("CurrTaskName");
            }
        }

        public string CurrStateName
        {
            get
            {
                // Any other state, including not started and paused, shows an empty string.
                switch (CurrState)
                {
                    case TaskTracker.PomoInProgress:
                        return "In Progress";
                        
                    case TaskTracker.PomoSmallBreak:
                        return "Small Break";
                        
                    case TaskTracker.PomoLongBreak:
                        return "Long Break";
                         
                    case TaskTracker.PomoCanceled:
                        return "Canceled";
                        
                    default: return "";
                       
                }
            }
        }


        private int _currState;
        public int CurrState
        {
            get
            {
                return _currState;
            }
            set
            {
                _currState = value;
                OnPropertyChanged("CurrState");
                // CurrStateName is computed from CurrState, so it is raised alongside it.
                OnPropertyChanged("CurrStateName");
            }
        }

        private int _totalPomo;
        public int TotalPomo
        {
            get { return _totalPomo; }
            set
            {
                _totalPomo = value;
                OnPropertyChanged("TotalPomo");
                OnPropertyChanged("TotalCompletion");
            }

        }

        /// <summary>
        /// Being unsigned 64-bit, the score cannot go below zero.
        /// </summary>
        private UInt64 _score;
        public UInt64 Score
        {
            get { return _score; }
            set
            {
                _score = value;
                OnPropertyChanged("Score");
            }
        }


        private TopScore _topScore;
        public TopScore TopScore
        { 
            get { return _topScore; }
            set
            {
                _topScore = value;
                // Number1 to Number3 read through _topScore, so replacing the object refreshes all
                // three. Changes made inside the same TopScore instance raise nothing here.
                OnPropertyChanged("TopScore");
                OnPropertyChanged("Number1");
                OnPropertyChanged("Number2");
                OnPropertyChanged("Number3");
            }
        }

        public UInt64 Number1
        {
            get
            {
                // A missing TopScore or an unset entry reads as 0, so the view shows zero instead
                // of a blank. The cast then unwraps the entry once it is known to be set.
                if (_topScore != null && _topScore.number1 != null)
                {
                    return (UInt64)_topScore.number1;
                }
                else
                {
                    return 0;
                }
            }
        }

        public UInt64 Number2
        {
            get
            {
                // Same fallback as Number1: a missing object or an unset second entry gives 0.
                if (_topScore != null && _topScore.number2 != null)
                {
                    return (UInt64)_topScore.number2;
                }
                else
                {
                    return 0;
                }
            }
        }

        public UInt64 Number3
        {
            get
            {
                // Same fallback as Number1: a missing object or an unset third entry gives 0.
                if (_topScore != null && _topScore.number3 != null)
                {
                    return (UInt64)_topScore.number3;
                }
                else
                {
                    return 0;
                }
            }
        }


        private int _levelplayer;
        public int LevelPlayer
        {
            get { return _levelplayer; }
            set
            {
                _levelplayer = value;
                OnPropertyChanged("LevelPlayer");
            }
        }

        private int _xpbar;
        public int XpBar
        {
            get { return _xpbar; }
            set
            {
                _xpbar = value;
                OnPropertyChanged("XpBar");
            }
        }

        private int _totalDone;
        public int TotalDone
        {
            get { return _totalDone; }
            set
            {
                _totalDone = value;
                OnPropertyChanged("TotalDone");
                OnPropertyChanged("TotalCompletion");
            }
        }

        /// <summary>
        /// With no current task this gives 0, which TaskCompletion then reports as "0%".
        /// </summary>
        public int CurrTaskPomoLen
        {
            get
            {
                if (CurrTask != null)
                {
                    return CurrTask.PomoLen;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// With no current task this gives 0, which makes TaskCompletion take its first "0%"
        /// branch.
        /// </summary>
        public int CurrTaskPomoDone
        {
            get
            {
                if (CurrTask != null)
                {
                    return CurrTask.PomoDone;
                }
                else
                {
                    return 0;
                }
            }
        }

        public String TaskCompletion
        {
            get
            {
                // Both guards return "0%" before any division, so a task with a length of zero
                // never reaches the division. Negative counts also land here.
                if (CurrTaskPomoDone < 1)
                {
                    return "0%";
                }
                else if (CurrTaskPomoLen < 1)
                {
                    return "0%";
                }
                else
                {
                    // The ratio is taken in double and then truncated by the int cast. For
                    // example, 2 of 3 done gives 66.67, shown as "66%". More done than planned
                    // goes past 100: 5 of 4 gives "125%".
                    return ((int)((double)CurrTaskPomoDone / CurrTaskPomoLen*100)).ToString() + "%";
                }
            }
        }

        public String TotalCompletion
        {
            get
            {
                // As in TaskCompletion, nothing done or nothing planned shows "0%" without
                // dividing.
                if (TotalDone < 1)
                {
                    return "0%";
                }
                else if (TotalPomo < 1)
                {
                    return "0%";
                }
                else
                {
                    // Same truncation as TaskCompletion: 7 of 10 done gives "70%", and 1 of 3
                    // gives "33%".
                    return ((int)((double)TotalDone / TotalPomo*100)).ToString()+"%";
                }
            }
        }

        private int _multi;
        public int Multi
        {
            get { return _multi; }
            set
            {
                _multi = value;
                OnPropertyChanged("Multi");
            }
        }

        private double _workRatio;

       

        public double WorkRatio
        {
            get { return _workRatio; }
            set
            {
                _workRatio = value;
                OnPropertyChanged("WorkRatio");
            }
        }

        #region PropertyChanged Implementation
        //VS Generated boilerplate property changed code.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name for each attached handler. A name must match
        /// a property name exactly, or bindings to that property will not refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

       
    }
}
