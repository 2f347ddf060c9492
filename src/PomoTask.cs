using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MiniPomo.Source.ConfigAndPreference;

namespace MiniPomo
{
  /// <summary>
  /// Serializable so DeepClone's BinaryFormatter can copy it; everything it references, including
  /// ParentActivity, must be serializable too.
  /// </summary>
  [Serializable]
  public class PomoTask
  {
    private string _taskname = ProgParameters.EmptyTaskName;
    public const int DefaultTaskPriorityNum = 11;
    public static readonly string DefaultTaskPriorityString = Properties.Resources.resPomoTask_cs0_L_;

    public Guid Uid { get; set; }
    public bool AudioTask { get; set; }
    /// <summary>
    /// Task name. The value is parsed by a Regex, and setting it
    /// also updates AudioTask.
    /// </summary>
    public string TaskName
    {
      get { return _taskname; }
      set
      {
        if (value != null)
        {
          // A non-null value that fails the match leaves the previous name in place, and the audio
          // flag is then recomputed from that kept name.
          var match = StaticRegex.MatchTaskName(value);
          if (match.Success)
            _taskname = match.Groups[1].ToString();
          // AudioTask is true only while the stored name contains the sound tag, so every accepted
          // rename resets it.
          if (_taskname != null)
            AudioTask = _taskname.IndexOf(ProgParameters.TagSound) != -1;
        }
        else
          _taskname = ProgParameters.EmptyTaskName;
      }
    }
    public int PomoLen { get; set; }
    public int PomoDone { get; set; }
    public bool Selected { get; set; }
    public DateTime CreateTime { get; set; }
    public string Priority { get; set; }
    public int PriorityNum
    {
      get
      {
        // A name beginning with '-' sorts after every lettered priority, since 9999999 is far
        // above any letter offset.
        if (this._taskname != null &&
            this._taskname.Any() &&
            this._taskname.ElementAt(0) == '-')
          return 9999999;
        else
          return this.Priority == null ?
              DefaultTaskPriorityNum : // if priority is not given, default to be 'L'
              Priority.ElementAt(0) - 'A';
      }
    }

    public PomoActivity ParentActivity{ get; set;}

    /// <summary>
    /// The default id comes from a resource string, so DefaultNumUid throws if that resource is not
    /// a valid Guid.
    /// </summary>
    public static string DefaultUid()
    {
      return Properties.Resources.resPomoTask_cs1_27f5efeb_7c77_4454_bb0f_ab1909aa4039_;
    }
    public static Guid DefaultNumUid()
    {
      return Guid.Parse(DefaultUid());
    }

    public override string ToString()
    {
      return Properties.Resources.resPomoTask_cs2_Task_Name_ + TaskName +
          Properties.Resources.resPomoTask_cs3_done_ + PomoDone +
          Properties.Resources.resPomoTask_cs4_length_ + PomoLen +
          Properties.Resources.resPomoTask_cs5_selected_ + Selected +
          Properties.Resources.resPomoTask_cs6_UID_ + Uid.ToString() +
          Properties.Resources.resPomoTask_cs7_Priority_ + Priority +
          Properties.Resources.resPomoTask_cs8_Time_ + CreateTime +
          Properties.Resources.resPomoTask_cs9_;
    } //override ToString()

    /// <summary>
    /// X.Equals(Y) - return true if they're equal. 
    /// When overriding Equals you just need to compare the non-static fields of this and o.
    /// The first three tests are just optimisations.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      // Identity is the Uid alone: two tasks with the same Uid but different names or counts are
      // equal.
      if (ReferenceEquals(this, obj))
        return true;

      if (ReferenceEquals(obj, null)) 
        return false;

      PomoTask myTask = obj as PomoTask;
      if (myTask == null)
        return false;

      return this.Uid == myTask.Uid;
    }

    /// <summary>
    /// If Equals is true, then for each object Hash Code must be equal.
    /// 
    /// For each object returns an Int32 value, called the hash code, 
    /// for use in hashing algorithms and data structures like a hash table.
    /// 
    /// You also need to implement GetHashCode. 
    /// 
    /// Typically you just call GetHashCode on one or more of your non-static fields and have that as your hash code.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Hashes the same Uid that Equals compares; changing Uid while the task sits in a hashed
      // collection loses it there.
      return this.Uid.GetHashCode();
    }
  }//class Pomotask

  public class PomoTaskChangedArgs : EventArgs
  {
    public readonly PomoTask NewTask; 

    public PomoTaskChangedArgs(PomoTask pomotask) { NewTask = pomotask; }
  }
  public class PomoStateChangedArgs : EventArgs
  {
    public readonly int PomoState; //new state

    public PomoStateChangedArgs(int state) { this.PomoState = state; }
  }
  public class PomoTrackingDoneArgs : EventArgs
  {
    public IEnumerable<PomoTask> AllTaskDone;

    public PomoTrackingDoneArgs(IEnumerable<PomoTask> list) 
    { 
      AllTaskDone = list; 
    }
  }
}//namespace
