/*
 * Converts a delivery DateTime to a display label when the target is a string, or otherwise to the
 * mid-week delivery pass flag of that date's first timeslot; null input gives null.
 */
using System;
using System.Globalization;
using System.Linq;
using Talvador.Core;
using BELLERIA.Data;
using Xamarin.Forms;
namespace SharedForms.Converters
{
public class DeliveryDateConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value != null)
        {
            var dateValue = (DateTime)value;
            if (targetType == typeof(String))
            {
                return dateValue.IsToday() ? $"Today {dateValue:M/d}" : dateValue.ToString("dddd M/d");
            }
            else
            {
                // Any missing link in the chain (no timeslots, no slots for the date, or no first
                // slot) returns null instead of throwing.
                return TimeSlotService.Instance.Timeslots?.TimeSlotsForDate(dateValue)?.FirstOrDefault()?.MidWeekDlvPassApplicable;
            }
        }
        else
            return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
}
