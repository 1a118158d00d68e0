using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedForms.Converters
{
	public class ToUpperTextConverter : IValueConverter
	{
		/// <summary>
		/// Shows a text in capitals, e.g. "Fresh Deals" as "FRESH DEALS"; null stays null and any
		/// other value is shown through its ToString().
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value?.ToString().ToUpper(culture ?? CultureInfo.CurrentCulture);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way bindings are supported.
			throw new NotSupportedException();
		}
	}
}
