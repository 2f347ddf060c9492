using MiniPomo.Properties;
using MiniPomo.Source;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MiniPomo
{
    public class DataActivityModel
    {

        /// <summary>
        /// A task whose name begins with this character counts as deleted, and GetUrgentTask leaves
        /// such tasks out of every group.
        /// </summary>
        public const char PrefixDeletedTask = '-';

        /// <summary>
        /// Lock object shared by every locked member below, so the locked sections that touch
        /// _activityList run one at a time.
        /// </summary>
        private readonly System.Object _locker = new System.Object();
        /// <summary>
        /// Live collection handed out by ActivityList; only the constructors replace it, and all
        /// other members change it or its items in place.
        /// </summary>
        ObservableCollection<PomoActivity> _activityList { get; set; }



        public DataActivityModel(string xmlfile)
        {
            lock(_locker)
                _activityList = new ObservableCollection<PomoActivity>(TodoStorage.Parse(xmlfile));
        }

        /// <summary>
        /// Reads the user's pomo file, and any exception from reading or parsing that file escapes
        /// the constructor.
        /// </summary>
        public DataActivityModel()
        {
            lock (_locker)
                _activityList = new ObservableCollection<PomoActivity>(TodoStorage.Load(Source.ConfigAndPreference.UserStuff.PathToUserPomoFile()));
        }

        /// <summary>
        /// Copies the collection to a List under the lock and writes the whole file, replacing its
        /// previous content.
        /// </summary>
        public void SaveData()
        {
            lock (_locker)
            {
                TodoStorage.Save(_activityList.ToList(), Source.ConfigAndPreference.UserStuff.PathToUserPomoFile());
            }
        }

        private void AddTodo(ref PomoActivity todo)
        {
            lock (_locker)
            {
                _activityList.Add(todo);
            }
        }



        public void SetTrackingByUid(Guid uid)
        {
            SetTrackFlagToActivityByUid(uid, true);
        }
        public void UnsetTrackingByUid(Guid uid)
        {
            SetTrackFlagToActivityByUid(uid, false);
        }

        /// <summary>
        /// Sets Tracked on every activity with this Uid, not only the first, so duplicates stay in
        /// step; an unknown Uid changes nothing.
        /// </summary>
        public void SetTrackFlagToActivityByUid(Guid guid, bool flag)
        {
            lock (_locker)
            {
                for (int i = 0; i < _activityList.Count; i++)
                {
                    if (_activityList[i].Uid == guid)
                        _activityList[i].Tracked = flag;
                }
            }
        }

        /// <summary>
        /// Returns a new collection of the tracked activities. Its items are the same objects as in
        /// _activityList, so edits to an item show in the model, but adding or removing items in
        /// the copy does not.
        /// </summary>
        public ObservableCollection<PomoActivity> GetSelectedForEditionActivity()
        {
            lock (_locker)
                return new ObservableCollection<PomoActivity>(_activityList.Where(x => x.Tracked == true));
        }

        /// <summary>
        /// Hands out the live collection itself; the lock covers only the return, so the caller's
        /// later use of the collection is not under _locker.
        /// </summary>
        public ObservableCollection<PomoActivity> ActivityList()
        {
            lock (_locker)
            {
                return _activityList;
            }
        }

        /// <summary>
        /// Compares against Guid.ToString(), which gives the hyphenated lowercase form, so a uid
        /// string in another format or case reports false.
        /// </summary>
        public bool KnowUid(string uid)
        {
            lock (_locker)
            {
                return _activityList.Any(o => o.Uid.ToString() == uid);
            }
        }

        /// <summary>
        /// Intersect is deferred and matches by PomoActivity's Equals and GetHashCode, yielding the
        /// items of listModified that also appear in listOriginal.
        /// </summary>
        public IEnumerable<PomoActivity> InCommonActivity(IEnumerable<PomoActivity> listOriginal, IEnumerable<PomoActivity> listModified)
        {
            return listModified.Intersect(listOriginal);
        }



        public void MergeList(IEnumerable<PomoActivity> newList)
        {
            MergeList(_activityList, newList);
        }

        /// <summary>
        /// Uses only the tracked activities as the original, so removals are found among tracked
        /// activities only and an untracked activity absent from newList is kept.
        /// </summary>
        public void MergeListTrackedOnly(IEnumerable<PomoActivity> newList)
        {
            MergeList(GetSelectedForEditionActivity(), newList);
        }

        /// <summary>
        /// Shall we push up the change, because this Merge force feed the update without any logic, disgressioning the data flow and notification.
        /// We should rather recall the load() process...
        /// But in that case, the thread will need to be join and rejoin...to be coherent with common UI thread and the generated Threads.
        /// (mabye an AutoResetEvent will allow it?)
        /// </summary>
        /// <param name="original"></param>
        /// <param name="newList"></param>
        private void MergeList(ObservableCollection<PomoActivity> original, IEnumerable<PomoActivity> newList)
        {
            lock (_locker)
            {
                // Removals go first, so an activity missing from newList is gone before the
                // in-common rewrite and the additions run.
                // The Except query is taken into a list before the loop because DeleteActivity
                // shrinks _activityList, which a deferred query would read again.
                IEnumerable<PomoActivity> remove_activity = FindRemovedActivity(original, newList).ToList();
                // len is fixed before deleting, and each deletion goes through the Uid, removing
                // the first _activityList entry with that Uid even when original is the tracked
                // copy.
                int len = remove_activity.Count();
                for (int i = 0; i < len; i++)
                    DeleteActivity(remove_activity.ElementAt(i));

                // Each activity found in both lists has its name and task list copied onto every
                // _activityList entry with the same Uid; the query is evaluated lazily as the loop
                // runs.
                IEnumerable<PomoActivity> in_common_activity = InCommonActivity(original, newList);
                foreach (var item in in_common_activity)
                    RewriteWithNewActivity(item);

                // Activities of newList not matched in original are appended, e.g. original {A, B}
                // and newList {B, C}: A is deleted, B rewritten, C added.
                IEnumerable<PomoActivity> new_activity = FindNewActivity(original, newList);
                foreach (var item in new_activity)
                    AddOneActivityFromView(item);
            }
        }


        /// <summary>
        /// Appends without its own lock; it is called only from inside the lock held by MergeList.
        /// </summary>
        private void AddOneActivityFromView(PomoActivity newone)
        {
            _activityList.Add(newone);
        }

        /// <summary>
        /// since both element are completely un-coupled, 
        /// we need a way to ensure the designation of both element are the same entity, in spite of some content property not being a match
        /// </summary>
        /// <param name="in_common"></param>
        private void RewriteWithNewActivity(PomoActivity in_common)
        {
            lock (_locker)
            {
                for (int i = 0; i < _activityList.Count; i++)
                {
                    if (_activityList[i].Uid == in_common.Uid)
                    {
                        // The task list is assigned as a whole, replacing the old one rather than
                        // merging task by task.
                        _activityList[i].TaskLists = in_common.TaskLists;
                        _activityList[i].ActivityName = in_common.ActivityName;
                    }
                }
            }
        }


        /// <summary>
        /// Except is deferred and uses PomoActivity equality, yielding items of list_modified
        /// absent from list_original; the lock covers building the query, not its later
        /// enumeration.
        /// </summary>
        public IEnumerable<PomoActivity> FindNewActivity(IEnumerable<PomoActivity> list_original, IEnumerable<PomoActivity> list_modified)
        {
            lock (_locker)
                return list_modified.Except(list_original);
        }

        /// <summary>
        /// Same deferred Except with the lists swapped, yielding activities that newList no longer
        /// contains.
        /// </summary>
        public IEnumerable<PomoActivity> FindRemovedActivity(IEnumerable<PomoActivity> list_original, IEnumerable<PomoActivity> list_modified)
        {
            lock (_locker)
                return list_original.Except(list_modified);
        }


        public void DeleteActivity(PomoActivity act)
        {
            lock (_locker)
                DeleteActivityByUid(act.Uid);
        }

        /// <summary>
        /// Removes only the first activity with the Uid and returns at once, so the index shift
        /// from RemoveAt never disturbs the loop; an unknown Uid is a no-op.
        /// </summary>
        public void DeleteActivityByUid(Guid uid)
        {
            lock (_locker)
                for (int i = 0; i < _activityList.Count; i++)
                {
                    if (_activityList[i].Uid == uid)
                    {
                        _activityList.RemoveAt(i);
                        return;
                    }
                }
        }


        public bool SetSelectedFlagOnTaskByUid(Guid uid, bool flag)
        {
            // Returns false when no task in any activity has the Uid.
            return ExecuteOnTaskByUid(uid, (x => x.Selected = flag));
        }

        /// <summary>
        /// Searches activities in list order, runs act on the first task with the Uid and then
        /// stops; unlike most members it takes no lock.
        /// </summary>
        public bool ExecuteOnTaskByUid(Guid uid, Action<PomoTask> act)
        {
            for (int i = 0; i < _activityList.Count; i++)
            {
                for (int j = 0; j < _activityList[i].TaskLists.Count; j++)
                {
                    if (_activityList[i].TaskLists[j].Uid == uid)
                    {
                        act(_activityList[i].TaskLists[j]);
                        return true;
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// The query is returned unevaluated, so it runs when the caller enumerates it, after the
        /// lock is released, and reflects the list at that time; tasks come out in activity order,
        /// then task order.
        /// </summary>
        public IEnumerable<PomoTask> GetSelectedTasks()
        {
            lock (_locker)
                return (
                    from act in _activityList
                    from task in act.TaskLists
                    select new { act, task }
                ).Where(a => a.task.Selected == true).Select(a => a.task);
        }

        /// <summary>
        /// Puts the given object in place of the first stored task sharing its Uid and returns
        /// true, or returns false if no task matches.
        /// </summary>
        internal bool UpdateTask(PomoTask task)
        {
            lock (_locker)
                for (int i = 0; i < _activityList.Count; i++)
                {
                    for (int j = 0; j < _activityList[i].TaskLists.Count; j++)
                    {
                        if (_activityList[i].TaskLists[j].Uid == task.Uid)
                        {
                            _activityList[i].TaskLists[j] = task;
                            return true;
                        }
                    }
                }
            return false;
        }

        /// <summary>
        /// Builds a list of at most ten tasks, skipping those whose name starts with
        /// PrefixDeletedTask. A task with PriorityNum zero falls in none of the groups. An empty
        /// name yields '\0' from ElementAtOrDefault, so such a task is not taken as deleted.
        /// </summary>
        public IEnumerable<PomoTask> GetUrgentTask()
        {
            lock (_locker)
            {
                // Selected tasks with a positive PriorityNum, lowest number first.
                var select_all_urgent =
                    from act in _activityList
                    from task in act.TaskLists
                    select new { act, task }
                    into pair
                    where (pair.task.TaskName.ElementAtOrDefault(0) != PrefixDeletedTask &&
                           pair.task.PriorityNum > 0 &&
                           pair.task.Selected == true)
                    orderby pair.task.PriorityNum
                    select pair.task;

                // Selected tasks with a negative PriorityNum, kept in list order rather than
                // sorted.
                var select_all_not_under_edit_priority =
                    from act in _activityList
                    from task in act.TaskLists
                    select new { act, task }
                    into pair
                    where (pair.task.TaskName.ElementAtOrDefault(0) != PrefixDeletedTask &&
                           pair.task.PriorityNum < 0 &&
                           pair.task.Selected == true)
                    select pair.task;


                // With more than ten selected tasks, unselected ones could never reach the first
                // ten places, so only the two selected groups are joined.
                if (
                    (select_all_not_under_edit_priority.Count() + select_all_urgent.Count()) > 10)
                {
                    List<PomoTask> tasks = new List<PomoTask>();
                    tasks.AddRange(select_all_urgent);
                    tasks.AddRange(select_all_not_under_edit_priority);

                    return tasks.Take(10);
                }
                else
                {
                    // Otherwise unselected tasks with positive priority fill the remaining places;
                    // e.g. 4 urgent, 3 negative and 8 waiting give 4 + 3 + 3 after Take(10).
                    var select_all_waiting_for_it =
                        from act in _activityList
                        from task in act.TaskLists
                        select new { act, task }
                        into pair
                        where (pair.task.TaskName.ElementAtOrDefault(0) != PrefixDeletedTask &&
                               pair.task.PriorityNum > 0 &&
                               pair.task.Selected == false)
                        orderby pair.task.PriorityNum
                        select pair.task;


                    List<PomoTask> tasks = new List<PomoTask>();
                    tasks.AddRange(select_all_urgent);
                    tasks.AddRange(select_all_not_under_edit_priority);
                    tasks.AddRange(select_all_waiting_for_it);

                    // The list is filled while the lock is held; Take is lazy but reads the
                    // finished list.
                    return tasks.Take(10);
                }

            }
        }
    }
}
