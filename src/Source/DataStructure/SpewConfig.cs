/*
 * Holds a filter list, a lock flag with its locking span, and a free-form string-to-string store.
 * Setting FilterList, LastConf, LockingSpan or Locked raises PropertyChanged with that property's
 * name. Setting Locked or LockingSpan first stamps LastConf with the local time, so listeners get
 * a LastConf notification before the changed property's own. The dictionary raises no
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

namespace MiniPomo.Source.DataStructure
{
    public class SpewConfig:INotifyPropertyChanged
    {
        public ObservableCollection<SpewFilter> FilterList 
        {
            get { return _filterlist; }
            // Only replacing the whole collection raises this; adding or removing filters raises
            // only the collection's own CollectionChanged.
            set { _filterlist = value; OnPropertyChanged("FilterList"); }
                
        }

        private ObservableCollection<SpewFilter> _filterlist = new ObservableCollection<SpewFilter>();

        /// <summary>
        /// Public lock object for FilterList; no code in this class ever locks on it.
        /// </summary>
        public object LockFilterList=new object(); //filter list locker

        private DateTime _lastconf;
        public DateTime LastConf 
        { 
            get { return _lastconf; } 
            set { _lastconf = value; OnPropertyChanged("LastConf"); } 
        }
        private TimeSpan _lockingspan;
        public TimeSpan LockingSpan 
        { 
            get { return _lockingspan; }
            set { _lockingspan = value; Modified(); OnPropertyChanged("LockingSpan"); } 
        }
        private bool _islocked; 
        public bool Locked 
        { 
            get { return _islocked; }
            set { _islocked = value; Modified(); OnPropertyChanged("Locked"); } 
        }

        private void Modified()
        {
            this.LastConf = DateTime.Now;           
        }


        Dictionary<string,string> _dictionary = new Dictionary<string,string>();

        public void AddUpdateData(string key,string value)
        {
            _dictionary[key]=value; //it would add or update            
        }
        
        public List<KeyValuePair<string,string>> GetDictKeyValue()
        {

            // Returns a new list, so later AddUpdateData calls do not change a list already
            // returned.
            return _dictionary.ToList<KeyValuePair<string,string>>();
            
        }

        /// <summary>
        /// A missing key gives null, the same result as a key stored with a null value; a null key
        /// throws from TryGetValue.
        /// </summary>
        public string GetData(string key)
        {
            string strvalue = "";
            if (_dictionary.TryGetValue(key, out strvalue))
            {
                return strvalue;
            }
            return null;
        }

               
        #region property change notifier

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
