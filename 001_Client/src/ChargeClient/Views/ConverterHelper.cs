/*
 * Two one-way WPF converters turn a status value into a Visibility for row buttons. The split
 * button shows only for status 1 or 5, and the delete button hides only for status 5. Both parse
 * the value's text as an integer, so any bound type whose ToString gives a number works.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using DAL;
using Model;

namespace Client.ChargeClient.Views
{

    public class ConverterSplitButtonVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws NullReferenceException and non-numeric text throws
            // FormatException, so the bound status must always be set.
            int intStauts = int.Parse(value.ToString());
            if (intStauts == 5 || intStauts == 1)
            {
                return Visibility.Visible;
            }
            else
            {
                // Hidden, not Collapsed, so the button keeps its place and the row layout does not
                // shift.
                return Visibility.Hidden;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must be one-way; writing back through this converter throws.
            throw new NotSupportedException();
        }
    }

    public class ConverterDeleteButtonVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {            
            // Same parsing as the split converter, with the same exceptions on null or non-numeric
            // input.
            int intStauts = int.Parse(value.ToString());
            if (intStauts == 5)
            {
                return Visibility.Hidden;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
