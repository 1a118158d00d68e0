/*
 * Wraps the Java class com/da/QueueBuffer and its nested class QueueBuffer$Backlog as .NET types
 * with no callable members of their own. Both can only be built around an existing Java reference,
 * so their objects come from Java rather than from managed code.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.IO;
using Java.Util;
using Org.Json;
using Com.Ibm.EO.Model;
using Java.Net;
using Java.Text;
using Java.Security;
using Android.Webkit;
using Android.Telephony;
using Com.Ibm.EO;

namespace Com.DA {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.da']/class[@name='QueueBuffer']"
	[global::Android.Runtime.Register ("com/da/QueueBuffer", DoNotGenerateAcw=true)]
	public sealed class QueueBuffer : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.da']/class[@name='QueueBuffer.Backlog']"
		[global::Android.Runtime.Register ("com/da/QueueBuffer$Backlog", DoNotGenerateAcw=true)]
		public sealed class Backlog : global::Java.Lang.Object {

			/// <summary>
			/// Backlog is registered under its nested Java name with a dollar sign, which is the
			/// JNI form for inner classes.
			/// </summary>
			internal Backlog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

		}

		internal QueueBuffer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
