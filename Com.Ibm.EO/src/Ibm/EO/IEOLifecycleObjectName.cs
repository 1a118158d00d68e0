// Binding type for the SDK's com.ibm.eo.EOLifecycleObjectName, written from its callers (the wrappers and the app name it; no file held it).
using System;
using Android.Runtime;

namespace Com.Ibm.EO
{
	/// <summary>
	/// The name a module is registered under in EOCore.
	/// </summary>
	[Register ("com/ibm/eo/EOLifecycleObjectName", "", "Com.Ibm.EO.IEOLifecycleObjectInvoker")]
	public partial interface IEOLifecycleObjectName : IJavaObject
	{
		[Register ("name", "()Ljava/lang/String;", "GetNameHandler:Com.Ibm.EO.IEOLifecycleObjectInvoker, Com.Ibm.EO")]
		string Name ();
	}
}
