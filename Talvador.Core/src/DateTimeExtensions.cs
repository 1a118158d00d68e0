/*
 * Extension checks for whether a DateTime falls on today's or tomorrow's local calendar date; the
 * time of day is ignored.
 */
using System;

namespace Talvador.Core
{
    public static class DateTimeExtensions
    {
        public static bool IsToday(this DateTime value)
        {
            return (value.DayOfWeek == DateTime.Now.DayOfWeek) && value.Date == DateTime.Now.Date;
        }
        public static bool IsTomorrow(this DateTime value)
        {
            return (value.DayOfWeek == DateTime.Now.AddDays(1).DayOfWeek) && value.Date == DateTime.Now.AddDays(1).Date;
        }
    }
}
