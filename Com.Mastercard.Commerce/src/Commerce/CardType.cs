/*
 * Exposes the constants of a Java enum as static properties, plus its standard valueOf and values
 * methods, all reached through the shared _members table that resolves the Java class by name.
 * Each property getter reads the Java static field over JNI on every access and wraps the
 * reference it gets back, so nothing is cached on the managed side. The static methods pass their
 * arguments as JNI values and convert the Java results into managed objects or arrays.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Mastercard.Commerce
{
	[global::Android.Runtime.Register ("com/mastercard/commerce/CardType", DoNotGenerateAcw=true)]
	public sealed class CardType : global::Java.Lang.Enum {
		/// <summary>
		/// Amex and the six getters below follow one pattern: the field key joins the Java field
		/// name and its JNI type descriptor with a dot, and TransferLocalRef hands the returned
		/// local reference to the wrapper so it is released there.
		/// </summary>
		[global::Android.Runtime.Register ("AMEX")]
		public static global::Com.Mastercard.Commerce.CardType Amex {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("AMEX.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DINERS")]
		public static global::Com.Mastercard.Commerce.CardType Diners {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("DINERS.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("DISCOVER")]
		public static global::Com.Mastercard.Commerce.CardType Discover {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("DISCOVER.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("JCB")]
		public static global::Com.Mastercard.Commerce.CardType Jcb {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("JCB.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MAESTRO")]
		public static global::Com.Mastercard.Commerce.CardType Maestro {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("MAESTRO.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("MASTER")]
		public static global::Com.Mastercard.Commerce.CardType Master {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("MASTER.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("VISA")]
		public static global::Com.Mastercard.Commerce.CardType Visa {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (_members.StaticFields.GetObjectValue ("VISA.Lcom/mastercard/commerce/CardType;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Holds the Java class lookup shared by every static field and method access in this type.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/mastercard/commerce/CardType", typeof (CardType));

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
		/// Wraps an existing Java reference to one enum constant, with transfer deciding who owns
		/// the handle.
		/// </summary>
		internal CardType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Turns name into a Java string, passes it as the only argument to the Java valueOf, and
		/// wraps the returned constant; Java's Enum.valueOf throws if no constant has that name.
		/// </summary>
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/mastercard/commerce/CardType;", "")]
		public static unsafe global::Com.Mastercard.Commerce.CardType ValueOf (string name)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/mastercard/commerce/CardType;";
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// One argument slot on the stack matches the single String parameter in the JNI
				// signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Mastercard.Commerce.CardType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the local reference to the argument string even when the Java call
				// throws; the result's reference was already handed to GetObject.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		[Register ("values", "()[Lcom/mastercard/commerce/CardType;", "")]
		public static unsafe global::Com.Mastercard.Commerce.CardType[] Values ()
		{
			const string __id = "values.()[Lcom/mastercard/commerce/CardType;";
			// The Java values() call returns a new Java array, and JNIEnv.GetArray copies it into
			// a managed CardType array while TransferLocalRef lets it release the Java array
			// reference.
			return (global::Com.Mastercard.Commerce.CardType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Mastercard.Commerce.CardType));
		}
	}
}
