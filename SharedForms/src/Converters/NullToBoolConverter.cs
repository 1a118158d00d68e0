using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedForms.Converters
{
	public class NullToBoolConverter : IValueConverter
	{
		/// <summary>
		/// True when there is a value: null and an empty text give false, anything else true.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is string text ? text.Length > 0 : value != null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way bindings are supported.
			throw new NotSupportedException();
		}
	}
}
