/*
 * Converts an int priority into a brush through ColorPriority.PriorityToColor for one-way WPF
 * bindings, since ConvertBack throws NotImplementedException.
 */
using System;
using System.Windows.Media;
namespace MiniPomo.Source.WindowsXaml
{
    namespace Converter
    {
        [System.Windows.Data.ValueConversion(typeof(int), typeof(SolidColorBrush))]
        public class PriorityConverter : System.Windows.Data.IValueConverter
        {
            #region IValueConverter Members
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Unboxing needs a boxed int, so a null or non-int value throws here.
                return ColorPriority.PriorityToColor((int)value);
            }
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
            #endregion IValueConverter Members
        }
    }
}
