/*
 * Serializable snapshot holding TreeWinInfo entries keyed by string, accumulated uptime seconds,
 * launch and serialization times, and a fresh-start flag kept in a private field.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using MiniPomo.Source.DataStructure;

namespace MiniPomo.Source.Win32Api
{
	[Serializable]
	public class SavedState
	{
		private bool _freshstart;
		public Dictionary<String, TreeWinInfo> Dict { get; set; }

		// Add accumulative activity time
		public int TotalUptimeSeconds { get; set; }
		public DateTime LaunchTime { get; set; }
		public DateTime TimeOfSerialize { get; set; }

		public bool FreshStart { get { return _freshstart; } set { _freshstart = value; } }
	}
}
