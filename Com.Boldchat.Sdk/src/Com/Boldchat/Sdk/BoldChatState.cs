/*
 * Exposes the constants of a Java enum of chat states to managed code. Each static property reads
 * its Java static field on every access and wraps the reference it gets back. ValueOf and Values
 * reach the enum's own static valueOf and values methods. All of them go through one shared
 * _members lookup keyed by exact Java names and signatures. The constructor is internal and only
 * wraps Java objects that already exist.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable enable

namespace Com.Boldchat.Sdk {
	[global::Android.Runtime.RegisterAttribute("com/boldchat/sdk/BoldChatState", DoNotGenerateAcw=true)]
	public sealed partial class BoldChatState : global::Java.Lang.Enum {

		/// <summary>
		/// Shared by every member below. The class path and the field and method ids must match the
		/// Java enum exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatState", typeof (BoldChatState));

		[Register ("ChatActive")]
		public static BoldChatState? ChatActive {
			// Each read fetches the field again through JNI. TransferLocalRef gives the returned
			// local reference to the wrapper, which then owns it.
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("ChatActive.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("ChatEnding")]
		public static BoldChatState? ChatEnding {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("ChatEnding.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("ChatInactive")]
		public static BoldChatState? ChatInactive {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("ChatInactive.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Error")]
		public static BoldChatState? Error {
			// Same fetch as ChatActive. The field id pairs the constant's name with the enum's own
			// type descriptor.
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("Error.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Finished")]
		public static BoldChatState? Finished {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("Finished.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("Idle")]
		public static BoldChatState? Idle {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("Idle.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("InitialLoading")]
		public static BoldChatState? InitialLoading {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("InitialLoading.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("PostChat")]
		public static BoldChatState? PostChat {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("PostChat.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("PostChatSending")]
		public static BoldChatState? PostChatSending {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("PostChatSending.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("PreChat")]
		public static BoldChatState? PreChat {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("PreChat.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("PreChatSending")]
		public static BoldChatState? PreChatSending {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("PreChatSending.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("UnavailableChat")]
		public static BoldChatState? UnavailableChat {
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("UnavailableChat.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		[Register ("UnavailableChatSending")]
		public static BoldChatState? UnavailableChatSending {
			// Like every constant above, this is read from Java on each access rather than stored
			// on the managed side.
			get { return global::Java.Lang.Object.GetObject<BoldChatState> (_members.StaticFields.GetObjectValue ("UnavailableChatSending.Lcom/boldchat/sdk/BoldChatState;").Handle, JniHandleOwnership.TransferLocalRef); }
		}

		/// <summary>
		/// JNI class reference taken from the shared lookup, not stored per instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only wraps a Java constant that has already been handed over; transfer says who owns
		/// that reference.
		/// </summary>
		internal BoldChatState (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register ("valueOf", "(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatState;", "")]
		public static unsafe BoldChatState? ValueOf (string? p0)
		{
			// The name becomes a Java string outside the try, so the finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Java's valueOf matches the constant name exactly and case-sensitively.
				// "ChatActive" resolves, while "chatactive" is rejected with an exception raised
				// on the Java side.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatState;", __args);
				return global::Java.Lang.Object.GetObject<BoldChatState> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("values", "()[Lcom/boldchat/sdk/BoldChatState;", "")]
		public static unsafe BoldChatState[]? Values ()
		{
			// values returns a new Java array holding all the constants in declaration order.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/boldchat/sdk/BoldChatState;", null);
			// GetArray builds a managed array of wrappers from that array and takes over the local
			// reference. The cast matches the element type passed in.
			return (BoldChatState[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (BoldChatState));
		}
	}
}
