// Binding type for the SDK's com.ibm.eo.EOLifecycleObject, written from its callers (the wrappers and the app name it; no file held it).
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Ibm.EO
{
	/// <summary>
	/// Module lifecycle: EOCore enables, pauses, resumes and ends each registered module through
	/// these calls.
	/// </summary>
	[Register ("com/ibm/eo/EOLifecycleObject", "", "Com.Ibm.EO.IEOLifecycleObjectInvoker")]
	public partial interface IEOLifecycleObject : IJavaObject
	{
		bool IsEnabled {
			[Register ("isEnabled", "()Z", "GetIsEnabledHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")] get;
		}

		[Register ("disable", "()Z", "GetDisableHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool Disable ();

		[Register ("enable", "()Z", "GetEnableHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool Enable ();

		[Register ("httpHeaders", "()Ljava/util/HashMap;", "GetHttpHeadersHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		IDictionary<string, string> HttpHeaders ();

		[Register ("onDestroyEO", "()Z", "GetOnDestroyEOHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool OnDestroyEO ();

		[Register ("onLowMemoryEO", "()Z", "GetOnLowMemoryEOHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool OnLowMemoryEO ();

		[Register ("onPauseEO", "()Z", "GetOnPauseEOHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool OnPauseEO ();

		[Register ("onResumeEO", "()Z", "GetOnResumeEOHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool OnResumeEO ();

		[Register ("onTerminateEO", "()Z", "GetOnTerminateEOHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		bool OnTerminateEO ();
	}
}
