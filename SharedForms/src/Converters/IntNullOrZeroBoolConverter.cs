using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedForms.Converters
{
	public class IntNullOrZeroBoolConverter : IValueConverter
	{
		/// <summary>
		/// True for a count above zero, so a list's section shows only when the list has items;
		/// null and 0 give false.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return false;
			return System.Convert.ToInt64(value, CultureInfo.InvariantCulture) > 0;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way bindings are supported.
			throw new NotSupportedException();
		}
	}
}
