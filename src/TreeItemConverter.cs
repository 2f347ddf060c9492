/*
 * WPF converter that picks the display name for a tree row: the root executable name for a
 * TreeSpewData, the process name for a FocusedWindowInfoBase, and null otherwise.
 */
using System;
using System.Windows.Data;
using MiniPomo.Source.DataStructure;

namespace MiniPomo
{
    public class TreeItemConverter : IValueConverter
    {



        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var wininfo = value as TreeSpewData;

            // TreeWinInfo derives from TreeSpewData, so root rows take this branch before the
            // child check.
            if (wininfo != null)
            {
                return wininfo.RootExecName;
            }

            var childWinInfo = value as FocusedWindowInfoBase;

            if (childWinInfo != null)
            {
                return childWinInfo.ProcessName;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // This is one-way: edits never flow back to the source.
            return null;
        }
    }
}
