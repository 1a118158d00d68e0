/*
 * Exposes the Java class's build values as C# constants and ties the C# type to its Java class
 * through one shared peer-member table, which serves the handle lookups and the default
 * constructor. Because these are C# const fields, callers copy their values in when they are
 * built, so a changed value only reaches code that is rebuilt against this type.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.Commerce
{
	[global::Android.Runtime.Register ("com/mastercard/commerce/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public  const string ApplicationId = "com.mastercard.commerce";

		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public  const string BuildType = "release";

		[global::Android.Runtime.Register ("DEBUG")]
		public  const bool Debug = false;

		[global::Android.Runtime.Register ("FLAVOR")]
		public  const string Flavor = "";

		[global::Android.Runtime.Register ("VERSION_CODE")]
		public  const int VersionCode = -1;

		[global::Android.Runtime.Register ("VERSION_NAME")]
		public  const string VersionName = "1.0.3";

		/// <summary>
		/// Resolves the Java class by its JNI name once per type; class_ref, JniPeerMembers,
		/// ThresholdClass and ThresholdType all read from this one table.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/BuildConfig", typeof (BuildConfig));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes
		/// ownership of that handle.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already bound a handle, no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			// The no-argument "()V" Java constructor is called, SetHandle takes over the new local
			// reference, and only then does FinishCreateInstance run, so the instance it completes
			// already points at the new Java object.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
