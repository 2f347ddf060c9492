namespace MiniPomo
{
    using System;
    using Polenter.Serialization;

    [Serializable]
    public class FocusedWindowInfo : FocusedWindowInfoBase, ISpewMonitoringGlue
    {
        /// <summary>
        /// Backing field for SecondSpewedInCurrentCycle; it is serialized through that property.
        /// </summary>
        private int _spewincurr;

        /// <summary>
        /// Indicates if this window is still existent
        /// </summary>
        public bool IsCurrentlyFocused
        {
            get;
            set;
        }

        /// <summary>
        /// During spew time, one app or window may not gain focus forever.
        /// Windows marked with this flag won't gain a single second of focus during spew.
        /// Is reset when cycle finishes.
        /// </summary>
        public DateTime BanBeginTime 
        { 
            get;
            set; 
        }

        /// <summary>
        /// Indicates when there was a transition from a focusable window to a banned one.
        /// this flag will set the time the normal focus begins immediately after cycle. 
        /// </summary>
        public bool IsSpewBanActive
        {
            get;
            set;
        }

        /// <summary>
        /// For the current spew cycle the time has to be recorded.
        /// After the cycle it is copied to previous cycle.
        /// </summary>
        public DateTime CycleBeginTime 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Derived from SecondSpewedInCurrentCycle, so it is left out of serialization; 90 seconds
        /// gives 00:01:30.
        /// </summary>
        [ExcludeFromSerialization]
        public TimeSpan SpewedInCurrentCycleSpan
        {
            get
            {
                return TimeSpan.FromSeconds(SecondSpewedInCurrentCycle);
            }
        }

        /// <summary>
        /// This variable may be corrupted. 
        /// Only use if when determining if it could be the one for this cycle to focus.
        /// </summary>
        public int SecondSpewedInCurrentCycle 
        { 
            get
            {
                return _spewincurr;
            }
            set
            {
                _spewincurr = value;
            }
        }

        /// <summary>
        /// IsCurrentlyFocused defaults to false and the DateTime properties to DateTime.MinValue
        /// until they are set.
        /// </summary>
        public FocusedWindowInfo()
        {
            IsSpewBanActive = false;
        }
    }
}
