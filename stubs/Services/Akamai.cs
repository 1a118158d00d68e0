// Stand-in for Akamai's bot-protection SDK (a service, not rebuilt here): it collects nothing, so the sensor data is empty.
using Android.App;

namespace Akamai
{
	public static class CYFMonitor
	{
		public static void Initialize(Application application)
		{
		}

		public static string SensorData => string.Empty;
	}
}
