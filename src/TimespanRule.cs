/*
 * Holds WPF validation rules for user-entered filter fields, and SpewFilter, one filter: optional
 * regular expressions for a process name and a window title, an allowed focus time and a cycle
 * length. Each rule returns a ValidationResult, with a resource message on failure.
 * IsFilterMatching decides whether a window belongs to a filter, and CheckSpewer whether its focus
 * time exceeds the allowance. Both spans are also exposed as whole seconds.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using Microsoft.Win32;
using MiniPomo.Properties;
#region usings


#endregion

namespace MiniPomo
{
    public class TimeSpanRule : ValidationRule
    {
        /// <summary>
        /// Accepts only strings that parse as a TimeSpan longer than one second. "00:00:02" passes,
        /// "00:00:01" fails as too short, "abc" fails to parse, and a null or non-string value gets
        /// the empty-field message.
        /// </summary>
        public override ValidationResult Validate(Object value,CultureInfo cultureinfo)
        {
            String tmp = value as String;
            if (tmp != null)
            {
                TimeSpan t;
                if (TimeSpan.TryParse(tmp, out t))
                {
                    if (t.TotalSeconds > 1)
                        return new ValidationResult(true, null);

                    return new ValidationResult(false, Resources.resSpewFilter_cs0_The_date_entered_is_incorect_);
                }
                return new ValidationResult(false, Resources.resSpewFilter_cs1_Cant_parse_the_date_);
            }

            return new ValidationResult(false, Resources.resSpewFilter_cs2_Cant_parse_this_field_it_is_empty_);
        }
    }

    public class NoEmptyRule : ValidationRule
    {
        /// <summary>
        /// The value must be a string or null, because the cast throws for any other type; both
        /// null and "" fail.
        /// </summary>
        public override ValidationResult Validate(Object value,CultureInfo cultureinfo)
        {
            if ((String) value != null)
            {
                var len = ((String) value).Length;
                if (len > 0)
                    return new ValidationResult(true, null);
            }

            return new ValidationResult(false, Resources.resSpewFilter_cs3_The_field_should_be_fill_);
        }
    }

    public class RegexRule : ValidationRule
    {
        /// <summary>
        /// Null and empty values count as valid. Anything else is compiled, and a pattern such as
        /// "a(b" throws ArgumentException and is rejected.
        /// </summary>
        public override ValidationResult Validate(Object value,CultureInfo cultureinfo)
        {
            var sValue = (String) value;

            if (sValue != null)
            {
                var len = sValue.Length;
                if (len > 0)
                {
                    try
                    {
                        var tmp = new System.Text.RegularExpressions.Regex(sValue);
                    }
                    catch (ArgumentException)
                    {
                        return new ValidationResult(false, Resources.resSpewFilter_cs4_Invalid_regular_expression_);
                    }
                }
            }
            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Summary description for SpewFilter.
    /// </summary>
    public class SpewFilter
    {
        /// <summary>
        /// Seconds in a minute, an hour, twelve hours and a day; PerSession is negative, so it is
        /// not a number of seconds.
        /// </summary>
        public const int PerMinute = 60;
        public const int PerHour = 3600;
        public const int PerHalfDay = 43200;
        public const int PerDay = 86400;
        public const int PerSession = -1;

        #region attributes

        private String _execname;
        private String _title;

        #endregion

        /// <summary>
        /// Processname which shouldn't be focused more than AllowedSpan
        /// Support of regex. Case insenstive
        /// </summary>
        public String ExecutableName
        {
            get
            {
                return _execname;
            }
            set
            {
                _execname = value;
            }
        }

        /// <summary>
        /// Sets the title filter. regex is supported Not case sensitive
        /// </summary>
        public String Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        /// <summary>
        /// TimeSpan which shouldn't be exceed for this process
        /// </summary>
        public TimeSpan AllowedSpan
        {
            get;
            set;
        }

        /// <summary>
        /// Whole seconds of AllowedSpan, truncated, so 90.7 s reads as 90; setting it replaces
        /// AllowedSpan.
        /// </summary>
        public int AllowedTime
        {
            get
            {
                return (int) AllowedSpan.TotalSeconds;
            }

            set
            {
                AllowedSpan = TimeSpan.FromSeconds(value);
            }
        }

        public TimeSpan CycleTimeSpan { get; set; }

        /// <summary>
        /// Cycle length in whole seconds, truncated the same way; WinInfoSpewArgs adds it to a
        /// cycle's start time.
        /// </summary>
        public int CycleTimeLimit
        {
            get
            {
                return (int) CycleTimeSpan.TotalSeconds;
            }
            set
            {
                CycleTimeSpan = TimeSpan.FromSeconds(value);
            }
        }

        public override string ToString()
        {
            return (ExecutableName + Resources.resSpewFilter_cs5_ + Title + Resources.resSpewFilter_cs6_allowed_ + AllowedTime + Resources.resSpewFilter_cs7_cycletime_ + CycleTimeLimit);
        }

        /// <summary>
        /// Check if the window match the filter
        /// Regex is matched ignoring case
        /// </summary>
        /// <returns>True if the window match the filter, false else</returns>
        public bool IsFilterMatching(string exename, string title)
        {
            // Null inputs are replaced with resource strings, so the regex calls never receive
            // null text.
            exename = exename ?? Resources.resSpewFilter_cs8_;
            title = title ?? Resources.resSpewFilter_cs9_;

            exename = exename.ToLower();
            title = title.ToLower();

            // Each pattern may match anywhere in its text, so "chrome" matches "chrome.exe" unless
            // anchored. A null pattern skips its check. When both patterns are set, both must
            // match, and a filter with neither set matches every window.
            if ((ExecutableName != null) && (!System.Text.RegularExpressions.Regex.Match(exename,ExecutableName, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success))
                return false;


            if ((Title != null) && (!System.Text.RegularExpressions.Regex.Match(title, Title, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Success))
                    return false;

            return true;
        }

        /// <summary>
        /// Check if spewing exceeds the allowed time
        /// </summary>
        public bool CheckSpewer(int cyclespewing)
        {
            // Warn
            if (cyclespewing > AllowedTime)
                return true;
            // The limit is exclusive: with AllowedTime 300, a value of 300 returns false and 301
            // returns true.
            return false;
        }
    }
}
