using System;
using System.ComponentModel;
using Polenter.Serialization;

namespace MiniPomo.Source.DataStructure
{
    /// <summary>
    /// Only the two second counts are stored and serialized. The TimeSpan views are rebuilt from
    /// them on each read, so they are excluded from serialization.
    /// </summary>
    [Serializable]
    public class FocusedWindowInfoBase : BasicWindowInfo, INotifyPropertyChanged
    {
        #region PropertyChanged Implementation
        //VS Generated boilerplate property changed code.
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Property Overrides
        //Override TotalMonitoringInSeconds because its 2 methods, TotalMonitoringSpan and TotalMonitoringInSeconds, that pushes UI update
        //are harder to implement if we just use base implementation. Declaring it as private in the base also doesn't seem to work. 
        //SharpSerializer doesn't allow an overriden to be same name as its base.
        private int _totalmon = 0;
       
        [ExcludeFromSerialization]
        public TimeSpan TotalMonitoringSpan
        {
            get { return TimeSpan.FromSeconds(TotalMonitoringInSeconds); }
        }

        public int TotalMonitoringInSeconds
        {
            get { return _totalmon; }
            set
            {
                // The span has no setter, so this setter must also raise its name. Otherwise
                // bindings to TotalMonitoringSpan would keep the old value.
                _totalmon = value;
                OnPropertyChanged("TotalMonitoringInSeconds");
                OnPropertyChanged("TotalMonitoringSpan");
            }
        }

        private int _focustime = 0;

        [ExcludeFromSerialization]
        public TimeSpan FocusedTimeSpan
        {
            // Example: 125 seconds reads back as 00:02:05.
            get { return TimeSpan.FromSeconds(FocusedTimeInSecond); }
        }

        public int FocusedTimeInSecond
        {
            get { return _focustime; }
            set
            {
                _focustime = value;
                OnPropertyChanged("FocusedTimeInSecond");
                OnPropertyChanged("FocusedTimeSpan");
            }
        }

        #endregion
    }
}
