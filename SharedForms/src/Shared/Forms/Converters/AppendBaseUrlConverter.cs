/*
 * Builds an absolute image address by putting the public base field before the bound value's text,
 * so a relative path becomes a full address; conversion runs one way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Shared.Forms.Converters
{
    public class AppendBaseUrlConverter : IValueConverter
    {
        public string ImageBaseUri = "https://www.grocer.example";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageBaseUri + value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
