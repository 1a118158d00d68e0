/*
 * Builds a picker label for a variation option as its description followed by its Cvp in
 * parentheses, so "Small" with "2.99" becomes "Small (2.99)". Any value that is not a
 * VariationOption becomes an empty string.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class VariationPickerItemConverter:IValueConverter
    {
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var option = value as VariationOption;
            if(option is object) {
                return option.Description + " (" + option.Cvp + ")";
            }
            return "";
                
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
