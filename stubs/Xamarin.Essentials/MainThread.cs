// Stand-in for Xamarin.Essentials.MainThread: work is posted through Xamarin.Forms' Device (the device's UI thread), or run directly where Forms has no platform.
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
		{
			if (!HasPlatform())
				return funcTask();
			var done = new TaskCompletionSource<object>();
			Device.BeginInvokeOnMainThread(async () =>
			{
				try
				{
					await funcTask().ConfigureAwait(false);
					done.SetResult(null);
				}
				catch (Exception e)
				{
					done.SetException(e);
				}
			});
			return done.Task;
		}

		static bool HasPlatform()
		{
			try
			{
				return Device.PlatformServices != null;
			}
			catch (InvalidOperationException)
			{
				return false;
			}
		}
	}
}
