using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using MiniPomo.Properties;

namespace MiniPomo.Source.DataStructure
{
    /// <summary>
    /// A rule to do the handling of the data in XAML
    /// </summary>
    public class TimeSpanRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureinfo)
        {
            var inputstring = value as string;
            if (inputstring != null)
            {
                TimeSpan span;
                // Only a parsable span longer than one second passes, so "00:00:01" is rejected. A
                // null or non-string value gets the empty-field message.
                if (TimeSpan.TryParse(inputstring, out span))
                {
                    if (span.TotalSeconds > 1)
                    {
                        return new ValidationResult(true, null);
                    }
                    else
                    {
                        return new ValidationResult(false, Resources.resSpewFilter_cs0_The_date_entered_is_incorect_);
                    }
                }
                else
                {
                    return new ValidationResult(false, Resources.resSpewFilter_cs1_Cant_parse_the_date_);
                }
            }
            else
            {
                return new ValidationResult(false, Resources.resSpewFilter_cs2_Cant_parse_this_field_it_is_empty_);
            }
        }

    }

    /// <summary>
    /// A rule to do the handling of the data in XAML
    /// </summary>
    public class NoEmptyRule : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureinfo)
        {
            // The direct cast throws InvalidCastException for a non-string value. Null and "" are
            // rejected.
            string text = (string)value;
            if (text != null && text.Length > 0)
            {
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, Resources.resSpewFilter_cs3_The_field_should_be_fill_);
        }
    }

    /// <summary>
    /// A rule to do the handling of the data in XAML
    /// </summary>
    public class RegexRule : ValidationRule
    {
        public override ValidationResult Validate(Object value, CultureInfo cultureinfo)
        {
            var text = (string)value;
            // Null or empty counts as valid here, unlike NoEmptyRule. Pair the two to require a
            // pattern.
            if (text != null && text.Length > 0)
            {
                try
                {
                    // Initializes and compiles the regular expression
                    // ReSharper disable ObjectCreationAsStatement
                    new Regex(text);
                    // ReSharper restore ObjectCreationAsStatement
                    return new ValidationResult(true, null);
                }
                catch (ArgumentException)
                {
                    // Syntax error in the regular expression
                    return new ValidationResult(false, Resources.resSpewFilter_cs4_Invalid_regular_expression_);
                }
            }
            return new ValidationResult(true, null);
        }
    }
}
