/*
 * Adapts an integer priority for WPF data binding by passing it to ColorPriority.PriorityToColor
 * and returning whatever that method produces.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Data;

namespace MiniPomo
{
    [ValueConversion(typeof(int), typeof(System.Drawing.Brushes))]
    public class PriorityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast needs a boxed int; a null value or any other type throws here.
            return ColorPriority.PriorityToColor((int) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
       
    }
}
