using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using MiniPomo.Annotations;
using MiniPomo.Properties;

namespace MiniPomo.Source.DataStructure
{
	public class SpewFilter : INotifyPropertyChanged
	{
		/// <summary>
		/// Durations in seconds; PerDay is 86400.
		/// </summary>
		public const Int32 PerMinute = 60;
		public const Int32 PerHour = PerMinute * 60;
		public const Int32 PerHalfDay = PerHour * 12;
		public const Int32 PerDay = PerHalfDay * 2;
		public const Int32 PerSession = -1;

		public const Int32 BlackList = 0;
		public const Int32 WhiteList = 1;

		private int _spewed;
		private int _typeoflist;
		private string _execname, _title;
		private TimeSpan _allowedtimespan, _cycletimespan;

		public Int32 TypeOfList
		{
			get { return _typeoflist; }
			set	{ _typeoflist = value; }
		}

		/// <summary>
		/// Any TypeOfList other than WhiteList reads as blocked.
		/// </summary>
		public bool Allow
		{
			get { return _typeoflist == WhiteList; }
			set
			{
				_typeoflist = (value ? WhiteList : BlackList);
				OnPropertyChanged("Allow");
			}
		}

		public string ExecutableName
		{
			get { return _execname; }
			set
			{
				_execname = value;
				OnPropertyChanged("ExecutableName");
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
				OnPropertyChanged("Title");
			}
		}

		public TimeSpan TimeLeft
		{
			// Goes negative once usage passes the allowance.
			get { return TimeSpan.FromSeconds(AllowedTime-_spewed); }
		}

		public TimeSpan AllowedSpan
		{
			get { return _allowedtimespan; }
			set
			{
				_allowedtimespan = value;
				OnPropertyChanged("AllowedTime");
				OnPropertyChanged("AllowedSpan");
				OnPropertyChanged("TimeLeft");
			}
		}

		public Int32 AllowedTime
		{
			// Truncates to whole seconds.
			get { return (int) AllowedSpan.TotalSeconds; }
			set
			{
				AllowedSpan = TimeSpan.FromSeconds(value);
				OnPropertyChanged("AllowedTime");
				OnPropertyChanged("AllowedSpan");
				OnPropertyChanged("TimeLeft");
			}
		}

		public TimeSpan CycleTimeSpan
		{
			get { return _cycletimespan; }
			set
			{
				_cycletimespan = value;
				OnPropertyChanged("CycleTimeSpan");
			}
		}

		public Int32 CycleTimeLimit
		{
			get { return (int) CycleTimeSpan.TotalSeconds; }
			set
			{
				CycleTimeSpan = TimeSpan.FromSeconds(value);
				OnPropertyChanged("CycleTimeLimit");
				OnPropertyChanged("CycleTimeSpan");
			}
		}

		public override string ToString()
		{
			return (ExecutableName + Properties.Resources.resSpewFilter_cs5_ + Title + Properties.Resources.resSpewFilter_cs6_allowed_ + AllowedTime + Properties.Resources.resSpewFilter_cs7_cycletime_ + CycleTimeLimit);
		}

		/// <summary>
		/// Patterns are regular expressions, unanchored, so they match anywhere in the name. They
		/// are kept as typed, so escapes such as \D keep their meaning, and matched ignoring case.
		/// A null pattern matches anything.
		/// </summary>
		public Boolean IsFilterMatching(string exename, string title)
		{
			if (exename == null) exename = Properties.Resources.resSpewFilter_cs8_;
			if (title == null) title = Properties.Resources.resSpewFilter_cs9_;
			exename = exename.ToLower();
			title = title.ToLower();
			if (ExecutableName != null)
			{
				if (!(Regex.Match(exename, ExecutableName, RegexOptions.IgnoreCase).Success))
				{
					return false;
				}
			}
			if (Title != null)
			{
				if (!(Regex.Match(title, Title, RegexOptions.IgnoreCase).Success))
				{
					return false;
				}
			}
			return true;
		}

		public void ResetSpewed()
		{
			_spewed = 0;
		}

		/// <summary>
		/// Keeps the highest count seen since the last reset, so a smaller count cannot raise
		/// TimeLeft again; only ResetSpewed restores the full allowance. The result tests the passed
		/// count, not the stored one, and is true only when strictly over: with AllowedTime 600, a
		/// count of 600 passes and 601 trips, leaving TimeLeft at -1 second.
		/// </summary>
		public Boolean CheckSpewer(Int32 cyclespewing)
		{
			if (cyclespewing > _spewed)
			{
				_spewed = cyclespewing;
			}
			OnPropertyChanged("TimeLeft");
			if (cyclespewing > AllowedTime)
			{
				return true;	
			}
			return false;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// Copy the delegate first so an unsubscribe between the check and the call cannot
			// leave it null.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
