/*
 * Binds the library's Java application class to a managed Android Application subclass, so an app
 * can derive from it in C#. The Java class reference is resolved lazily and cached. The
 * parameterless constructor allocates the Java side unless a handle is already bound, and it uses
 * the runtime type's constructor for subclasses.
 */
using System;
using Android.Runtime;

namespace Com.Selligent.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMApplication']"
	[global::Android.Runtime.Register ("com/selligent/sdk/SMApplication", DoNotGenerateAcw=true)]
	public class SMApplication : global::Android.App.Application
	{


		internal new static IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/selligent/sdk/SMApplication", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SMApplication); }
		}

		static IntPtr id_ctor;

		/// <summary>
		/// Used when wrapping an existing Java object; the transfer flag says whether this wrapper
		/// takes over the reference.
		/// </summary>
		protected SMApplication (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.selligent.sdk']/class[@name='SMApplication']/constructor[@name='SMApplication' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public SMApplication () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A derived managed application needs its own Java peer class, so the cached
				// SMApplication constructor ID is bypassed here.
				if (GetType () != typeof (SMApplication)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
	}
}
