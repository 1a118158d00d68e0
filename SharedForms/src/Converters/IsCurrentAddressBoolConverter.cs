using System;
using System.Globalization;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Converters
{
	public class IsCurrentAddressBoolConverter : IValueConverter
	{
		/// <summary>
		/// True when the bound address id is the id of the address currently chosen for delivery.
		/// With no current address, or a null id, it is false.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var currentId = AddressService.Instance.CurrentAddress?.Id;
			return value != null && currentId != null && System.Convert.ToInt64(value, CultureInfo.InvariantCulture) == currentId.Value;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way bindings are supported.
			throw new NotSupportedException();
		}
	}
}
