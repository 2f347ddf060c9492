/*
 * Builds tag objects for tasks and activities, plus named date groupings and ranges. DateGroupBy
 * maps a DateHelper period constant to a fixed day count. DateDelimitor holds a range that ends at
 * the start of tomorrow and reaches back a set number of days or months.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MiniPomo.Source;
using MiniPomo.Source.DataStructure;
using MiniPomo.Source.Database;
using MiniPomo.Source.UtilsAndLog;

namespace MiniPomo
{
  public class InfoElementTag
  {
    public Guid UID { get; set; }
    public bool IsInView;
  }

  class InfoTask : InfoElementTag
  {
    public bool Selected;

    /// <summary>
    /// Copies the task's Uid and Selected flag into a new tag, which always starts with IsInView
    /// true.
    /// </summary>
    public static InfoTask CreateTag(ref PomoTask task)
    {
      return new InfoTask
               {
                 UID = task.Uid,
                 Selected = task.Selected,
                 IsInView = true
               };
    }
  }

  class InfoActivity : InfoElementTag
  {
    public string ActivityName { get; set; }

    public static InfoActivity CreateTag(ref PomoActivity todo)
    {
      return new InfoActivity
               {
                 ActivityName = todo.ActivityName,
                 UID = todo.Uid,
                 IsInView = true
               };
    }
  }

  public class DateGroupBy
  {
    /// <summary>
    /// Create a Group By Date
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type">DateHelper.Daily, Weekly, Monthly or Yearly</param>
    /// <returns></returns>
    public static DateGroupBy Create(string name, int type)
    {
      // The day counts are fixed: a month counts as 31 days and a year as 365, whatever the
      // calendar.
      switch (type)
      {
        case DateHelper.Daily: return new DateGroupBy(name, type){TotalDay= 1};
        case DateHelper.Weekly: return new DateGroupBy(name, type){TotalDay= 7};
        case DateHelper.Monthly: return new DateGroupBy(name, type){TotalDay= 31};
        case DateHelper.Yearly: return new DateGroupBy(name, type){TotalDay= 365};
        // Any other type logs the error and returns null, so callers must check the result.
        default:
          Evilog.L("Wrong Type!");
          return null;
      }
    }

    DateGroupBy(string name, int type)
    {
      DecoupeBy = type;
      Name = name;
    }

    public override string ToString()
    {
      return this.Name;
    }

    public int DecoupeBy;
    public string Name;
    public int TotalDay;
  }

  public class DateDelimitor
  {
    public DateTime Start { get; set; }
    public DateTime End { get; set; }
    public string Name { get; set; }
    public int TotalDay;
 
    readonly int _tosubstract;
    readonly bool _useMonth;

    /// <summary>
    /// TotalDay is the span in days, with a month counted as 31; 3 with ismonthunit true gives 93,
    /// and 7 with false gives 7.
    /// </summary>
    static public DateDelimitor Create(int timeunit, string name, bool ismonthunit)
    {
      int realUnit = timeunit;
      if (ismonthunit)
      {
        realUnit *= 31;
      }
      return new DateDelimitor(timeunit, name, ismonthunit) { TotalDay = realUnit};
    }

    DateDelimitor(int tosubstracts, string name, bool useMonths)
    {
      Name = name;
      _tosubstract = tosubstracts;
      _useMonth = useMonths;
      SetStartDate(DateTime.Now);
    }

    public void SetStartDate(DateTime date)
    {
      // Start is the given date at midnight, moved back by _tosubstract months or days; End comes
      // from the current clock, as midnight beginning tomorrow, so all of today is inside.
      Start = _useMonth ? date.Date.AddMonths(-_tosubstract) : date.Date.AddDays(-_tosubstract);
      End = DateTime.Now.Date.AddDays(1);}
    
    public override string ToString()
    {
      return Name;
    }
  }
}
