/*
 * WPF value converter that replaces a null or empty title with a resource text, in both
 * directions, and passes any other string through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MiniPomo
{

    [ValueConversion(typeof (string), typeof (string))]
    public class TitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
                              object parameter, CultureInfo culture)
        {
            var text = value as string;
            // A value that is not a string also turns into null through the as cast, so it gets
            // the null-case text.
            if (text == null)
            {
                return Properties.Resources.resTitleConverter_cs0_;
            }

            if (text.Length == 0)
            {
                return Properties.Resources.resTitleConverter_cs1_;
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            var text = value as string;
            if (text == null)
            {
                return Properties.Resources.resTitleConverter_cs2_;
            }

            if (text.Length == 0)
            {
                return Properties.Resources.resTitleConverter_cs3_;
            }
            return value;
        }
    }
}
