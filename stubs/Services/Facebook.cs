// Stand-in for the Facebook SDK (sign-in service, not rebuilt here): a login ends cancelled; the registered callback hears OnCancel.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Facebook;

namespace Xamarin.Facebook
{
	public static class FacebookSdk
	{
		public static void SdkInitialize(Context context)
		{
		}
	}

	public interface ICallbackManager
	{
		bool OnActivityResult(int requestCode, int resultCode, Intent data);
	}

	public static class CallbackManagerFactory
	{
		public static ICallbackManager Create() => new CallbackManager();

		class CallbackManager : ICallbackManager
		{
			/// <summary>No Facebook screen is ever opened, so no result is Facebook's.</summary>
			public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false;
		}
	}

	public interface IFacebookCallback
	{
		void OnCancel();

		void OnError(FacebookException error);

		void OnSuccess(Java.Lang.Object result);
	}

	public class FacebookException : Java.Lang.Exception
	{
		public FacebookException(string message) : base(message)
		{
		}
	}

	public class AccessToken : Java.Lang.Object
	{
		AccessToken()
		{
		}

		/// <summary>Nobody is logged in to Facebook here.</summary>
		public static AccessToken CurrentAccessToken => null;

		public string Token { get; private set; }
	}
}

namespace Xamarin.Facebook.Login
{
	public class LoginResult : Java.Lang.Object
	{
		LoginResult()
		{
		}

		public AccessToken AccessToken { get; private set; }
	}

	public class LoginManager
	{
		static readonly LoginManager instance = new LoginManager();

		IFacebookCallback callback;

		public static LoginManager Instance => instance;

		public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
		{
			this.callback = callback;
		}

		/// <summary>The login ends cancelled: the registered callback hears OnCancel on the main thread.</summary>
		public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
		{
			var target = callback;
			if (target != null)
				new Handler(Looper.MainLooper).Post(() => target.OnCancel());
		}

		public void LogOut()
		{
		}
	}
}
