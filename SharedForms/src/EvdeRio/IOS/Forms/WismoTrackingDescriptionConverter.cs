/*
 * Turns an order tracking event into a visibility flag, and the converter parameter names which
 * view asks. The event code decides: for "DAT" the attempted-delivery flag is true and the
 * description flag false. For "REF" the undeliverable and description flags are both true. A null
 * value, a null parameter or an unknown parameter yields false.
 */
using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace EvdeRio.IOS.Forms
{
    public class WismoTrackingDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && parameter != null)
            {
                string field = parameter.ToString();
                var data = (OrderTrackingEvent)value;
                string trackingCode = data.Event_code;

                if (field == "AttemptedDeliveryVisibility")
                    return trackingCode == "DAT";
                if (field == "UndeliverableVisibility")
                    return trackingCode == "REF";
                if (field == "EventDescriptionVisibility")
                    return trackingCode != "DAT";
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
