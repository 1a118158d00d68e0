/*
 * Turns a binding value into true only for a non-empty string, and supports conversion in one
 * direction only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SharedForms.Converters
{
	public class StringNullOrEmptyBoolConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null and "" give false and whitespace gives true. A value that is not a string fails
			// the cast with InvalidCastException.
			if (value == null)
				return false;
			string text = (string)value;
			if (text == string.Empty)
				return false;

			return true;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Always throws, so a binding that uses this converter cannot write back to its
			// source.
			throw new NotSupportedException();
		}
	}
}
