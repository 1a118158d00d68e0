// Stand-in for the Android platform (device not available here): Java.Security, which the bindings' generated usings name.
using System;
using Android.Runtime;

namespace Java.Security {

	[Register ("java/security/GeneralSecurityException", DoNotGenerateAcw = true)]
	public partial class GeneralSecurityException : Java.Lang.Exception {
		protected GeneralSecurityException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}

namespace Java.Security.Cert {

	[Register ("java/security/cert/CertificateException", DoNotGenerateAcw = true)]
	public partial class CertificateException : GeneralSecurityException {
		protected CertificateException (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
	}
}
