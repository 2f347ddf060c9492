using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MiniPomo.Source.WindowsXaml
{
    //A Class used for Task logging within a Period of time
    /// <summary>
    /// A simple class for binding Start Date and End Date of the taskLogging view
    /// </summary>
	public class SimpleBindToDates : INotifyPropertyChanged
	{

        private DateTime _start;

        private DateTime _end;

        public DateTime StartDate
        {
            set
            {
                _start = value;
                OnPropertyChanged("StartDate");

            }
            get { return _start; }
        }
        public DateTime EndDate
        {
            set
            {
                _end = value;
                OnPropertyChanged("EndDate");

            }
            get { return _end; }
        }

        /// <summary>
        /// The default range is the last month up to now. AddMonths clamps to the end of a shorter
        /// month, so from the 31st the start lands on the 28th, 29th or 30th.
        /// </summary>
        public SimpleBindToDates()
	    {
            // The fields are set directly, so no change notification is raised during
            // construction.
            _start = DateTime.Now.AddMonths(-1);
            _end = DateTime.Now;
	    }

	    


        
        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
