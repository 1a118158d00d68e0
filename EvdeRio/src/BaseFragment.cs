/*
 * Reports each resume and pause to a host activity that implements IBaseFragment. Any other host
 * leaves the callback null and gets no calls. OnDetach clears the callback so the fragment keeps
 * no reference to the activity after detaching.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Fragment = AndroidX.Fragment.App.Fragment;

using AndroidWebKit = Android.Webkit;

namespace EvdeRio
{
	public class BaseFragment: Fragment
	{
		protected IBaseFragment _baseFragmentCallback;

		public override void OnAttach(Context context)
		{
			base.OnAttach(context);
			try {
				// If the host does not implement the interface, the cast throws and the exception
				// is swallowed, so the callback stays unset and the null checks below skip every
				// notification.
				_baseFragmentCallback = (IBaseFragment)context;
			} 
			catch (Exception) { }
		}

		public override void OnResume()
		{
			base.OnResume();
			if (_baseFragmentCallback != null)
				_baseFragmentCallback.OnFragmentResumed(this);
		}

		/// <summary>
		/// Returns null unless a subclass overrides it.
		/// </summary>
		public virtual string Title { get { return null; } }

		public override void OnPause()
		{
			base.OnPause();
			if (_baseFragmentCallback != null)
				_baseFragmentCallback.OnFragmentPaused(this);
		}

		public override void OnDetach()
		{
			base.OnDetach();
			_baseFragmentCallback = null;
		}
	}
}
