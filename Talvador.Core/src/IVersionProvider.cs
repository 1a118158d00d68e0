/*
 * Platform contract for app version, build and device details, plus a Size type holding screen
 * width and height.
 */
namespace Talvador.Core
{
	public interface IVersionProvider
	{
		string GetVersion();
		string GetBuildNumber();
		string GetDeviceUniqueID();
		string GetDeviceName();
		string GetOSVersion();
		Size GetScreenSize();
		string GetDeviceModel();
	}

	public class Size
	{
		public float Width, Height;
	}
}
