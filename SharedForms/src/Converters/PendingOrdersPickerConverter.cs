/*
 * Formats an order as a picker label: the delivery start date as weekday, comma, month/day/year in
 * the current culture, then a space and the timeslot's formatted delivery text. A null order
 * yields a lone space, because both parts become null.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
    public class PendingOrdersPickerConverter: IValueConverter
    {
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var order = (Order)value;   
            return order?.DeliveryTimeslot.StartDZ.ToString("dddd, MM/dd/yyyy") + " " + order?.DeliveryTimeslot.FormattedDelivery();
                
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
