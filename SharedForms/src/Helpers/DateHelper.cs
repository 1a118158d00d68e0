using System;
using System.Globalization;

namespace SharedForms.Helpers
{
	public static class DateHelper
	{
		// The invariant calendar reads "50".."99" as 1950..1999: here they are 2050..2099.
		static readonly CultureInfo ThisCentury = new CultureInfo("") { DateTimeFormat = { Calendar = { TwoDigitYearMax = 2099 } } };

		/// <summary>
		/// Reads a day/month/year date as the month-year picker writes it, e.g. "01/07/26", "01/7/26" or
		/// "01/1/1" (one- and two-digit years fall in this century); null when the text is no such date.
		/// </summary>
		public static DateTime? StringToDate(string date)
		{
			if (DateTime.TryParseExact(date?.Trim(), new[] { "d/M/y", "d/M/yyyy" }, ThisCentury, DateTimeStyles.None, out var result))
				return result;
			return null;
		}
	}
}
