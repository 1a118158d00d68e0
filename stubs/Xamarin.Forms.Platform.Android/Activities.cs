// Stand-in for Xamarin.Forms' Android platform (not available here): activities that show a Forms application's main page.
using System;
using Android.OS;
using Android.Runtime;

namespace Xamarin.Forms.Platform.Android {

	public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity {
		PageHostView host;

		public FormsAppCompatActivity () { }
		protected FormsAppCompatActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected void LoadApplication (Xamarin.Forms.Application application)
		{
			Xamarin.Forms.Application.Current = application ?? throw new ArgumentNullException (nameof (application));
			host = new PageHostView (this, application.MainPage);
			SetContentView (host);
		}

		/// <summary>
		/// Xamarin.Forms' activity raises the application's OnSleep and OnResume from its
		/// lifecycle; here the only call is to the host's navigation.
		/// </summary>
		protected override void OnResume ()
		{
			base.OnResume ();
			host?.Navigation.SetVisible (true);
		}

		protected override void OnPause ()
		{
			host?.Navigation.SetVisible (false);
			base.OnPause ();
		}

		public override void OnBackPressed ()
		{
			if (host?.Page != null && host.Page.SendBackButtonPressed ())
				return;
			base.OnBackPressed ();
		}
	}

	public class FormsApplicationActivity : global::Android.App.Activity {
		PageHostView host;

		public FormsApplicationActivity () { }
		protected FormsApplicationActivity (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		protected void LoadApplication (Xamarin.Forms.Application application)
		{
			Xamarin.Forms.Application.Current = application ?? throw new ArgumentNullException (nameof (application));
			host = new PageHostView (this, application.MainPage);
			SetContentView (host);
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			host?.Navigation.SetVisible (true);
		}

		protected override void OnPause ()
		{
			host?.Navigation.SetVisible (false);
			base.OnPause ();
		}
	}
}
