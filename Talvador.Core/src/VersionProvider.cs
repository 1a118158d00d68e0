/*
 * Static pass-throughs to the registered IVersionProvider; each returns null when no provider is
 * registered, so callers must handle a missing version, device detail or screen size.
 */
namespace Talvador.Core
{
	public class VersionProvider
	{
		public static string GetVersion()
		{
			return Providers.VersionProvider?.GetVersion();
		}
		public static string GetBuildNumber()
		{
			return Providers.VersionProvider?.GetBuildNumber();
		}
		public static string GetDeviceUniqueID()
		{
			return Providers.VersionProvider?.GetDeviceUniqueID();
		}
		public static string GetDeviceName()
		{
			return Providers.VersionProvider?.GetDeviceName();
		}

		public static string GetOSVersion()
		{
			return Providers.VersionProvider?.GetOSVersion();
		}

		public static Size GetScreenSize()
		{
			return Providers.VersionProvider?.GetScreenSize();
		}

		public static string GetDeviceModel()
		{
			return Providers.VersionProvider?.GetDeviceModel();
		}
	}
}
