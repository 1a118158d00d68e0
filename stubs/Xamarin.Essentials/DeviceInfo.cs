// Stand-in for Xamarin.Essentials' DeviceInfo, AppInfo, DeviceDisplay, Connectivity and PhoneDialer: they answer as an Android phone would.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
	public enum DeviceIdiom
	{
		Unknown,
		Phone,
		Tablet
	}

	public static class DeviceInfo
	{
		/// <summary>
		/// Fixed defaults that can be set, here and in AppInfo and Connectivity below, unlike
		/// Xamarin.Essentials, where these are read-only values taken from the device.
		/// </summary>
		public static string Name { get; set; } = "Android phone";
		public static string VersionString { get; set; } = "13";
		public static DeviceIdiom Idiom { get; set; } = DeviceIdiom.Phone;
	}

	public static class AppInfo
	{
		public static string VersionString { get; set; } = "1.0";
		public static string BuildString { get; set; } = "1";
	}

	public enum DisplayOrientation
	{
		Unknown,
		Portrait,
		Landscape
	}

	public readonly struct DisplayInfo
	{
		public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
		{
			Width = width;
			Height = height;
			Density = density;
			Orientation = orientation;
		}

		/// <summary>Pixels.</summary>
		public double Width { get; }
		/// <summary>Pixels.</summary>
		public double Height { get; }
		public double Density { get; }
		public DisplayOrientation Orientation { get; }
	}

	public class DisplayInfoChangedEventArgs : EventArgs
	{
		public DisplayInfoChangedEventArgs(DisplayInfo displayInfo) => DisplayInfo = displayInfo;

		public DisplayInfo DisplayInfo { get; }
	}

	public static class DeviceDisplay
	{
		static DisplayInfo mainDisplayInfo = new DisplayInfo(1080, 2340, 2.75, DisplayOrientation.Portrait);

		/// <summary>The screen; the device sets it when it turns, and MainDisplayInfoChanged is raised.</summary>
		public static DisplayInfo MainDisplayInfo
		{
			get => mainDisplayInfo;
			set
			{
				mainDisplayInfo = value;
				MainDisplayInfoChanged?.Invoke(null, new DisplayInfoChangedEventArgs(value));
			}
		}

		public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
	}

	public enum NetworkAccess
	{
		Unknown,
		None,
		Local,
		ConstrainedInternet,
		Internet
	}

	public static class Connectivity
	{
		public static NetworkAccess NetworkAccess { get; set; } = NetworkAccess.Internet;
	}

	public static class PhoneDialer
	{
		/// <summary>Numbers the app asked to dial, oldest first.</summary>
		public static List<string> DialedNumbers { get; } = new List<string>();

		public static void Open(string number)
		{
			if (string.IsNullOrWhiteSpace(number))
				throw new ArgumentNullException(nameof(number));
			// Only records the number; Xamarin.Essentials opens the phone's dialer with it.
			lock (DialedNumbers)
				DialedNumbers.Add(number);
		}
	}
}
