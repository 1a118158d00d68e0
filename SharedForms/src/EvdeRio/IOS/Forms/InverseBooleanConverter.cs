/*
 * Negates a bool binding value, for uses such as showing a view while a flag is false; converting
 * back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace EvdeRio.IOS.Forms
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
