using System;
using System.Linq;
using System.Collections.ObjectModel;
using MiniPomo.Source.ConfigAndPreference;

namespace MiniPomo
{
  /// <summary>
  /// Needed for DeepClone; tasks point back here through ParentActivity, and BinaryFormatter keeps
  /// that cycle in the copy.
  /// </summary>
  [Serializable]
  public class PomoActivity
  {
    public string ActivityName { get;set;}
    public ObservableCollection<PomoTask> TaskLists { get;set;}
    public Guid Uid { get; set; }
    public bool Tracked { get; set; }

    #region constructor
    /// <summary>
    /// Private constructor. 
    /// If you want to find this item, you know the guid (id) of it
    /// </summary>
    /// <param name="activity"></param>
    private PomoActivity(string activity, Guid guid, bool tracked)
    {
      TaskLists = new ObservableCollection<PomoTask>();
      ActivityName = activity;
      Uid = guid;
      Tracked = tracked;
    }
    #endregion
    #region IPomo interface                              
    public static PomoActivity ConstructTodo(string activity, string guid, bool tracked)
    {
      // Guid.Parse throws on a malformed id string, so no activity is made.
      return ConstructTodo(activity, Guid.Parse(guid), tracked);
    }//ConstructTodo()
    public static PomoActivity ConstructTodo(string activity, Guid guid, bool tracked)
    {
      return new PomoActivity(activity, guid, tracked);
    }//ConstructTodo()
    /// <summary>
    /// A null priority falls back to the default resource value and a null date to the current
    /// time; the uid must parse or this throws.
    /// </summary>
    public void AddTaskFromXmlFile(string task, int pomodone, int pomolen, bool selected,
        string priority, string date, string uid)
    {
      var newpriority = priority == null? PomoTask.DefaultTaskPriorityString : priority;
      // DateTime.Parse uses the current culture, so dates written under another culture may fail
      // to parse or parse wrongly.
      var newcreatetime = date == null? DateTime.Now: DateTime.Parse(date);

      AddTask(task, pomodone, pomolen, selected, newpriority, newcreatetime, Guid.Parse(uid));
    }//AddTaskFromXmlFile()

    public void AddTask(string task, int pomodone, int pomolen, bool selected,
        string priority, DateTime date, Guid uid)
    {
      AddTask(
        new PomoTask()
        {
          TaskName = task,
          PomoDone = pomodone,
          PomoLen = pomolen,
          Selected = selected,
          Priority = priority,
          CreateTime = date,
          Uid = uid
        }
        );
    }//AddTask()
    public void AddTask(PomoTask t)
    {
      // The TaskName setter never stores null, so this check skips nothing for tasks whose name
      // was set through it.
      if(t.TaskName == null) return;

      // setup back-ref
      t.ParentActivity = this;

      // then add
      TaskLists.Add(t);
    }//AddTask()

    public override string ToString()
    {
      string str =
          Properties.Resources.resPomoActivity_cs1_Activity_Name_ + ActivityName +
          Properties.Resources.resPomoActivity_cs2_Tasklist_Count_ + TaskLists.Count +
          Properties.Resources.resPomoActivity_cs3_UID_ + Uid.ToString() +
          Properties.Resources.resPomoActivity_cs4_Tracked_ + Tracked +
          Properties.Resources.resPomoActivity_cs5_n_;
      str =
        TaskLists.Aggregate(str, (current, task) => 
          current + Properties.Resources.resPomoActivity_cs6_t_ + task + Properties.Resources.resPomoActivity_cs7_n_ );
      return str;
    } //override ToString()
    #endregion

    #region equal & hash code

    /// <summary>
    /// X.Equals(Y) - return true if they're equal. 
    /// When overriding Equals you just need to compare the non-static fields of this and o.
    /// The first three tests are just optimisations.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      // Equality uses only the Uid, just as PomoTask does; the name, tracked flag and tasks are
      // ignored.
      if (ReferenceEquals(obj, null)) return false;
      if (ReferenceEquals(this, obj)) return true;

      PomoActivity act = obj as PomoActivity;
      if (act == null) return false;

      return this.Uid == act.Uid;
    }//Equals()

    /// <summary>
    /// If Equals is true, then for each object Hash Code must be equal.
    /// 
    /// For each object returns an Int32 value, called the hash code, 
    /// for use in hashing algorithms and data structures like a hash table.
    /// 
    /// You also need to implement GetHashCode. 
    /// 
    /// Typically you just call GetHashCode on one or more of your non-static fields and have that as your hash code.
    /// 
    /// Returns value does not have to be the same.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Must stay keyed on the same Uid that Equals compares.
      return this.Uid.GetHashCode();
    }//GetHashCode()
    #endregion
  }//class PomoActivity
}
