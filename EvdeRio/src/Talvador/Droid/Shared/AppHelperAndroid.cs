/*
 * Closes the app by killing its own process at once.
 */
using Android.OS;
using Talvador.Core;

namespace Talvador.Droid.Shared
{
    public class AppHelperAndroid : IAppHelper
	{
		public void CloseApp()
		{
			Process.KillProcess(Process.MyPid());
		}
	}
}
