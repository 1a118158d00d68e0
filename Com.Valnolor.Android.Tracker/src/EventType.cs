/*
 * Gives C# access to the constants of a Java enum and to its static valueOf and values methods.
 * Each constant property looks up its JNI field ID once, caches it in a matching static field, and
 * then reads the Java static field again on every access, wrapping the returned reference in a
 * managed object. ValueOf and Values follow the same pattern with cached method IDs. Every member
 * goes through class_ref, which finds the Java class and keeps its handle in java_class_handle, so
 * the members can be called in any order.
 */
using System;
using Android.Runtime;

namespace Com.Valnolor.Android.Tracker {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']"
	[global::Android.Runtime.Register ("com/valnolor/android/tracker/EventType", DoNotGenerateAcw=true)]
	public sealed class ValnolorEventType : global::Java.Lang.Enum {

		/// <summary>
		/// Cached JNI field ID for the Achievement constant. It stays IntPtr.Zero until the first
		/// read of Achievement and is reused after that.
		/// </summary>
		static IntPtr Achievement_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='Achievement']"
		[Register ("Achievement")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType Achievement {
			get {
				// A field ID stays valid while the class is loaded, so it is looked up only once.
				// Two threads that race here would both look up and store the same ID.
				if (Achievement_jfieldId == IntPtr.Zero)
					Achievement_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Achievement", "Lcom/valnolor/android/tracker/EventType;");
				// The static field is read on every access and not cached, so each call can return
				// a new wrapper around the same Java constant. TransferLocalRef gives the wrapper
				// ownership of the local reference, which frees it on the JNI side.
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, Achievement_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Every later constant repeats the Achievement scheme with its own ID cache field. The
		/// name and the type signature passed to GetStaticFieldID must match the Java field
		/// exactly, or the lookup fails on first access.
		/// </summary>
		static IntPtr AddToCart_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='AddToCart']"
		[Register ("AddToCart")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType AddToCart {
			get {
				if (AddToCart_jfieldId == IntPtr.Zero)
					AddToCart_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AddToCart", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, AddToCart_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr AddToWishList_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='AddToWishList']"
		[Register ("AddToWishList")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType AddToWishList {
			get {
				if (AddToWishList_jfieldId == IntPtr.Zero)
					AddToWishList_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AddToWishList", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, AddToWishList_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily filled ID for the CheckoutStart field, zero until that property is first read.
		/// </summary>
		static IntPtr CheckoutStart_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='CheckoutStart']"
		[Register ("CheckoutStart")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType CheckoutStart {
			get {
				if (CheckoutStart_jfieldId == IntPtr.Zero)
					CheckoutStart_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CheckoutStart", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, CheckoutStart_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LevelComplete_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='LevelComplete']"
		[Register ("LevelComplete")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType LevelComplete {
			get {
				if (LevelComplete_jfieldId == IntPtr.Zero)
					LevelComplete_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LevelComplete", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, LevelComplete_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Purchase_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='Purchase']"
		[Register ("Purchase")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType Purchase {
			get {
				if (Purchase_jfieldId == IntPtr.Zero)
					Purchase_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Purchase", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, Purchase_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Rating_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='Rating']"
		[Register ("Rating")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType Rating {
			get {
				if (Rating_jfieldId == IntPtr.Zero)
					Rating_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Rating", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, Rating_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr RegistrationComplete_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='RegistrationComplete']"
		[Register ("RegistrationComplete")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType RegistrationComplete {
			get {
				if (RegistrationComplete_jfieldId == IntPtr.Zero)
					RegistrationComplete_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "RegistrationComplete", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, RegistrationComplete_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr Search_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='Search']"
		[Register ("Search")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType Search {
			get {
				if (Search_jfieldId == IntPtr.Zero)
					Search_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Search", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, Search_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TutorialComplete_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='TutorialComplete']"
		[Register ("TutorialComplete")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType TutorialComplete {
			get {
				if (TutorialComplete_jfieldId == IntPtr.Zero)
					TutorialComplete_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TutorialComplete", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, TutorialComplete_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lazily filled ID for the Undefined field, handled like every other constant.
		/// </summary>
		static IntPtr Undefined_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='Undefined']"
		[Register ("Undefined")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType Undefined {
			get {
				if (Undefined_jfieldId == IntPtr.Zero)
					Undefined_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "Undefined", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, Undefined_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr View_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/field[@name='View']"
		[Register ("View")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType View {
			get {
				if (View_jfieldId == IntPtr.Zero)
					View_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "View", "Lcom/valnolor/android/tracker/EventType;");
				return Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.GetStaticObjectField (class_ref, View_jfieldId), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache slot for the Java class handle. class_ref passes it by reference so that FindClass
		/// can fill it on first use and return it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// Each property, ValueOf and Values resolve their IDs against this class, so
				// class_ref is evaluated before any field or method ID lookup.
				return JNIEnv.FindClass ("com/valnolor/android/tracker/EventType", ref java_class_handle);
			}
		}

		/// <summary>
		/// Reports the Java class this wrapper is bound to. The Java.Lang.Object base uses it
		/// together with ThresholdType.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, which lets the base class tell this exact type
		/// apart from a subtype.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ValnolorEventType); }
		}

		/// <summary>
		/// Wraps an existing Java reference, which is what GetObject calls when it builds the
		/// results of the properties and of ValueOf.
		/// </summary>
		internal ValnolorEventType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached ID of the static valueOf(String) method, filled on the first ValueOf call.
		/// </summary>
		static IntPtr id_valueOf_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/valnolor/android/tracker/EventType;", "")]
		public static unsafe global::Com.Valnolor.Android.Tracker.ValnolorEventType ValueOf (string p0)
		{
			if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
				id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/valnolor/android/tracker/EventType;");

			// The managed string becomes a Java string held by a local reference, which must be
			// released after the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Java's Enum.valueOf matches the exact constant name and throws
				// IllegalArgumentException for any other name, so an unknown string fails instead
				// of returning a value.
				var __rsval = global::Java.Lang.Object.GetObject<global::Com.Valnolor.Android.Tracker.ValnolorEventType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return __rsval;
			} finally {
				// Runs even if the Java call throws, so the local reference to the argument string
				// is never left behind.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Cached ID of the static values() method, filled on the first Values call.
		/// </summary>
		static IntPtr id_values;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.valnolor.android.tracker']/class[@name='EventType']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/valnolor/android/tracker/EventType;", "")]
		public static global::Com.Valnolor.Android.Tracker.ValnolorEventType[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/valnolor/android/tracker/EventType;");
			// Java's values() returns a new array on each call. GetArray turns it into a managed
			// array of wrappers in declaration order and takes over the array's local reference.
			return (global::Com.Valnolor.Android.Tracker.ValnolorEventType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Valnolor.Android.Tracker.ValnolorEventType));
		}

	}
}
