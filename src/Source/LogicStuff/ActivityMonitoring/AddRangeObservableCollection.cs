using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace MiniPomo.Source.LogicStuff.ActivityMonitoring
{
    /// <summary>
    /// Adds or removes many items with a single Reset notification instead of one per item.
    /// </summary>
    public class AddRangeObservableCollection<T> : ObservableCollection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Items.Add(item);
            Refresh();
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            foreach (var item in items.ToList())
                Items.Remove(item);
            Refresh();
        }

        private void Refresh()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
