/*
 * Maps a boxed decimal to true when it is above zero; null, zero and negative values give false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using BELLERIA.Data;
namespace SharedForms.Converters
{
public class DecimalToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return false;
        }
        else
        {
            // The value must be a boxed decimal, since any other type fails this unboxing cast.
            var decimalValue = (decimal)value;
            return decimalValue > decimal.Zero;
        }
    }
    
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
}
