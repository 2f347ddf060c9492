using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MiniPomo.Source.DataStructure
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> items) : base(items)
        {
        }
    }

    /// <summary>
    /// TreeSpewData.EntryType values: unchanged, moved up, new in the ranking.
    /// </summary>
    public enum EntryType
    {
        NORMAL,
        UP,
        NEW
    }
}
