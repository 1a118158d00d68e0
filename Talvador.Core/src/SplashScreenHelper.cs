/*
 * Singleton event hub for the splash screen. The Post and Update methods raise their events on the
 * main thread through MainThreadHelper and skip dispatching when nobody is subscribed.
 */
using System;

namespace Talvador.Core
{
	public class SplashScreenHelper
	{
		public static readonly SplashScreenHelper Instance = new SplashScreenHelper();

		public bool SplashScreenGone;

		public event Action FinishSplashScreen;
		public event Action<string> SplashScreenMessage;
		public event Action UpdateProgress;

		public void PostFinishSplashScreen()
		{
			if(FinishSplashScreen != null)
			{
				// The delegate is captured at call time, so handlers added before it runs on the
				// main thread are not called.
				MainThreadHelper.InvokeOnMainThreadIfRequired(FinishSplashScreen);
			}
		}

		public void PostSplashScreenMessage(string message)
		{
			if(SplashScreenMessage != null)
			{
				// The null check is repeated when the action runs, since handlers may unsubscribe
				// before it executes.
				MainThreadHelper.InvokeOnMainThreadIfRequired(() => SplashScreenMessage?.Invoke(message));
			}
		}

		public void UpdateSplashScreenProgress()
		{
			if (UpdateProgress != null)
			{
				MainThreadHelper.InvokeOnMainThreadIfRequired(() => UpdateProgress?.Invoke());
			}
		}
	}
}
