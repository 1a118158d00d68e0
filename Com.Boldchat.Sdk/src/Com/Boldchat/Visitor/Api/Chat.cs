/*
 * Exposes a Java chat object to managed code and lets managed subclasses stand in for it, with
 * every member crossing the JNI boundary in both directions. Outbound, each property getter and
 * method packs its arguments into a stack-allocated JniArgumentValue array and invokes the Java
 * method through the shared _members table, using a "name.signature" key, then turns returned
 * local references into managed wrappers. Inbound, each Get…Handler connector lazily builds and
 * caches a delegate over a static n_ method, which the runtime hands to Java so that a Java call
 * reaches the managed virtual member or its override. The events at the end sit on top of the
 * listener add and remove methods: each listener kind keeps one weakly held implementor object
 * whose handler delegates the events add to, registering it with Java on first use and
 * unregistering it once it is empty.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Boldchat.Visitor.Api
{
	/// <summary>
	/// The attribute ties this class to the Java class by its JNI name; DoNotGenerateAcw = true
	/// keeps the build from emitting a Java callable wrapper for it, because the Java class already
	/// exists and this type only mirrors it.
	/// </summary>
	[Register ("com/boldchat/visitor/api/Chat", DoNotGenerateAcw = true)]
	public class Chat : global::Java.Lang.Object
	{
		/// <summary>
		/// One table of JNI lookups per type, shared by every Chat instance; the constructor,
		/// getters and methods below all resolve Java method IDs through it by their
		/// "name.signature" keys. The typeof(Chat) argument records the managed type that owns the
		/// peer, which ThresholdType reads back.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/visitor/api/Chat", typeof (Chat));

		/// <summary>
		/// Cached marshalling delegates, one per Java method a managed subclass may override; each
		/// stays null until its Get…Handler connector first runs, and from then on that same
		/// delegate is returned, so it is built once per type.
		/// </summary>
		static Delegate cb_getAccount;
		static Delegate cb_getAnswerTimeout;
		static Delegate cb_getAnswered;
		static Delegate cb_getBrandings;
		static Delegate cb_getChatHistory;
		static Delegate cb_getClientTimeout;
		static Delegate cb_getEnded;
		static Delegate cb_getEndedReason;
		static Delegate cb_isConnected;
		static Delegate cb_isEnded;
		static Delegate cb_isTimedOut;
		static Delegate cb_getLanguage;
		static Delegate cb_getStarted;
		static Delegate cb_getTypers;
		static Delegate cb_getVisitorID;
		static Delegate cb_acceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
		static Delegate cb_addActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_;
		static Delegate cb_addChatListener_Lcom_boldchat_visitor_api_ChatListener_;
		static Delegate cb_addMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_;
		static Delegate cb_addQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_;
		static Delegate cb_addTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_;
		static Delegate cb_cancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
		static Delegate cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_;
		static Delegate cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_;
		static Delegate cb_emailChatHistory_Ljava_lang_String_;
		static Delegate cb_finishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_;
		static Delegate cb_getUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_;
		static Delegate cb_pingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_;
		static Delegate cb_removeActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_;
		static Delegate cb_removeChatListener_Lcom_boldchat_visitor_api_ChatListener_;
		static Delegate cb_removeMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_;
		static Delegate cb_removeQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_;
		static Delegate cb_removeTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_;
		static Delegate cb_sendMessage_Ljava_lang_String_;
		static Delegate cb_sendMessage_Ljava_lang_String_J;
		static Delegate cb_setVisitorName_Ljava_lang_String_;
		static Delegate cb_setVisitorTyping_Z;
		static Delegate cb_startChat_Lcom_boldchat_visitor_api_ChatStartListener_;
		static Delegate cb_submitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_;
		static Delegate cb_submitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_;
		static Delegate cb_submitUnavailableEmail_Lcom_boldchat_visitor_api_Form_;

		/// <summary>
		/// Weak links to the listener implementor objects behind the events at the end of the
		/// class, one per listener kind; events of the same kind share one field and therefore one
		/// implementor and one Java registration. Being weak, these fields do not by themselves
		/// keep an implementor alive.
		/// </summary>
		WeakReference weak_implementor_AddActiveAssistListener;
		WeakReference weak_implementor_AddChatListener;
		WeakReference weak_implementor_AddMessageListener;
		WeakReference weak_implementor_AddQueueListener;
		WeakReference weak_implementor_AddTyperListener;

		/// <summary>
		/// Raw JNI handle of the Java class, read from the peer table on each access; internal so
		/// other types in this assembly can pass it to JNI calls that need the class rather than an
		/// instance.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared lookup table to the Java.Lang.Object base, which uses it for this
		/// instance's own JNI work.
		/// </summary>
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class the Java class and managed type at
		/// which this binding stops, so calls made on a managed subclass can be told apart from
		/// calls on a plain Chat wrapper.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the managed type recorded in _members, which is Chat itself and not the runtime
		/// type of a subclass.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; the runtime uses it when a Java reference
		/// surfaces in managed code, and transfer says whether the new wrapper takes over the given
		/// reference or only borrows it.
		/// </summary>
		protected Chat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds to the Java constructor taking an account, a JSON object and a string map; being
		/// protected, only subclasses can create a new Java chat from managed code.
		/// </summary>
		[Register (".ctor", "(Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/json/JSONObject;Ljava/util/Map;)V", "")]
		protected unsafe Chat (Account p0, Com.Boldchat.Visitor.Api.Json.JSONObject p1, IDictionary<string, string> p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Lookup key for the constructor's method ID; it must match the Java signature
			// exactly, including the trailing V for the constructor's void return.
			const string __id = "(Lcom/boldchat/visitor/api/Account;Lcom/boldchat/visitor/api/json/JSONObject;Ljava/util/Map;)V";

			// A non-zero handle means this object already has its Java side, as when Java created
			// the instance and the runtime is building its managed peer; allocating a second Java
			// object here would leave one wrapper pointing at the wrong object, so the constructor
			// stops.
			if (Handle != IntPtr.Zero)
				return;

			// The dictionary becomes a Java Map local reference before the try block, so the
			// finally clause always has it to delete, whether or not the Java constructor throws.
			IntPtr native_p2 = JavaDictionary<string, string>.ToLocalJniHandle (p2);
			try {
				// Three slots, one per Java parameter in signature order; stackalloc puts the
				// array on the stack, which is why the constructor is marked unsafe.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null account or JSON object is sent as IntPtr.Zero, which Java receives as
				// null; otherwise the wrapper's handle is passed without transfer, so the caller
				// keeps its objects.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				__args [2] = new JniArgumentValue (native_p2);
				// Creation is split around SetHandle: StartCreateInstance makes the Java object
				// and returns its reference, and GetType() lets it tell a plain Chat from a
				// managed subclass.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// The wrapper takes over the local reference from StartCreateInstance, so Handle
				// is valid and registered before FinishCreateInstance completes construction with
				// the same arguments.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deletes only the temporary Map reference made above; the chat's own handle, set
				// by SetHandle, is untouched.
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		/// <summary>
		/// Connector named as the third argument of the Register attribute on Account; the runtime
		/// calls it to get the delegate it installs as the native body of getAccount for a managed
		/// subclass.
		/// </summary>
		static Delegate GetGetAccountHandler ()
		{
			// First call wraps n_GetAccount; JNINativeWrapper.CreateDelegate adds exception
			// handling so a managed exception is passed back into Java instead of unwinding
			// through native frames.
			if (cb_getAccount == null)
				cb_getAccount = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAccount));
			return cb_getAccount;
		}

		/// <summary>
		/// Entry point Java calls for getAccount on a managed subclass: native__this is resolved to
		/// its managed peer and the virtual Account getter runs, so an override answers Java's
		/// call.
		/// </summary>
		static IntPtr n_GetAccount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the reference belongs to the JNI call frame; the wrapper found
			// or built here must not delete it.
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back to Java as a new local reference, which the Java caller
			// then owns.
			return JNIEnv.ToLocalJniHandle (__this.Account);
		}

		/// <summary>
		/// Calls Java's getAccount through _members; when the instance is a managed subclass, the
		/// call is dispatched to this Java class's method directly, so an override calling
		/// base.Account reaches the Java code instead of itself.
		/// </summary>
		public virtual unsafe Account Account {
			[Register ("getAccount", "()Lcom/boldchat/visitor/api/Account;", "GetGetAccountHandler")]
			get {
				// The key joins the Java method name and JNI signature with a dot; null is passed
				// for the argument pointer because getAccount takes no arguments.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAccount.()Lcom/boldchat/visitor/api/Account;", this, null);
				// TransferLocalRef hands the returned local reference to GetObject, which reuses
				// an existing managed peer for that Java object when one is registered, so the
				// reference is not leaked.
				return global::Java.Lang.Object.GetObject<Account> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getAnswerTimeout, cached like the others; its delegate returns an int, so
		/// no reference conversion is needed in either direction.
		/// </summary>
		static Delegate GetGetAnswerTimeoutHandler ()
		{
			if (cb_getAnswerTimeout == null)
				cb_getAnswerTimeout = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetAnswerTimeout));
			return cb_getAnswerTimeout;
		}

		/// <summary>
		/// Returns the override's value straight to Java; a Java int and a C# int are both 32-bit
		/// signed, so no conversion happens.
		/// </summary>
		static int n_GetAnswerTimeout (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AnswerTimeout;
		}

		/// <summary>
		/// Reads getAnswerTimeout as a 32-bit int; primitive results come back by value, so there
		/// is no local reference to release.
		/// </summary>
		public virtual unsafe int AnswerTimeout {
			[Register ("getAnswerTimeout", "()I", "GetGetAnswerTimeoutHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getAnswerTimeout.()I", this, null);
			}
		}

		/// <summary>
		/// Connector for getAnswered, returning an object reference the same way as the Account
		/// handler.
		/// </summary>
		static Delegate GetGetAnsweredHandler ()
		{
			if (cb_getAnswered == null)
				cb_getAnswered = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAnswered));
			return cb_getAnswered;
		}

		/// <summary>
		/// Gives Java the override's Date as a fresh local reference.
		/// </summary>
		static IntPtr n_GetAnswered (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Answered);
		}

		/// <summary>
		/// The value stays a java.util.Date wrapper rather than a DateTime, so callers use the Java
		/// Date API on it.
		/// </summary>
		public virtual unsafe global::Java.Util.Date Answered {
			[Register ("getAnswered", "()Ljava/util/Date;", "GetGetAnsweredHandler")]
			get {
				// Key includes the Date return type so the lookup matches the Java method exactly.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getAnswered.()Ljava/util/Date;", this, null);
				// The Date wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getBrandings; the delegate type returns an IntPtr because a Map travels as
		/// an object reference.
		/// </summary>
		static Delegate GetGetBrandingsHandler ()
		{
			if (cb_getBrandings == null)
				cb_getBrandings = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBrandings));
			return cb_getBrandings;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Brandings.
		/// </summary>
		static IntPtr n_GetBrandings (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the override's dictionary into a Java Map local reference that Java receives
			// as the method's result.
			return JavaDictionary<string, string>.ToLocalJniHandle (__this.Brandings);
		}

		/// <summary>
		/// The Java Map is exposed as IDictionary&lt;string, string&gt; through JavaDictionary,
		/// with string keys and values.
		/// </summary>
		public virtual unsafe IDictionary<string, string> Brandings {
			[Register ("getBrandings", "()Ljava/util/Map;", "GetGetBrandingsHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getBrandings.()Ljava/util/Map;", this, null);
				// FromJniHandle takes over the returned local reference while building the managed
				// dictionary view.
				return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getChatHistory, cached on first use.
		/// </summary>
		static Delegate GetGetChatHistoryHandler ()
		{
			if (cb_getChatHistory == null)
				cb_getChatHistory = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetChatHistory));
			return cb_getChatHistory;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides ChatHistory.
		/// </summary>
		static IntPtr n_GetChatHistory (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed list from the override is turned into a Java List local reference for
			// the caller.
			return JavaList<Message>.ToLocalJniHandle (__this.ChatHistory);
		}

		/// <summary>
		/// The Java List is exposed as IList&lt;Message&gt;, so each element is a managed Message
		/// wrapper over a Java object.
		/// </summary>
		public virtual unsafe IList<Message> ChatHistory {
			[Register ("getChatHistory", "()Ljava/util/List;", "GetGetChatHistoryHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getChatHistory.()Ljava/util/List;", this, null);
				// FromJniHandle takes over the returned local reference while building the list.
				return JavaList<Message>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getClientTimeout, built on the same int-returning delegate shape as the
		/// answer timeout.
		/// </summary>
		static Delegate GetGetClientTimeoutHandler ()
		{
			if (cb_getClientTimeout == null)
				cb_getClientTimeout = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetClientTimeout));
			return cb_getClientTimeout;
		}

		/// <summary>
		/// Returns the override's int unchanged to Java.
		/// </summary>
		static int n_GetClientTimeout (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ClientTimeout;
		}

		/// <summary>
		/// Same 32-bit read as AnswerTimeout, against Java's getClientTimeout.
		/// </summary>
		public virtual unsafe int ClientTimeout {
			[Register ("getClientTimeout", "()I", "GetGetClientTimeoutHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getClientTimeout.()I", this, null);
			}
		}

		/// <summary>
		/// Connector for getEnded, caching an object-returning delegate.
		/// </summary>
		static Delegate GetGetEndedHandler ()
		{
			if (cb_getEnded == null)
				cb_getEnded = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetEnded));
			return cb_getEnded;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Ended.
		/// </summary>
		static IntPtr n_GetEnded (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's Date goes back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Ended);
		}

		/// <summary>
		/// Kept as java.util.Date like Answered and Started.
		/// </summary>
		public virtual unsafe global::Java.Util.Date Ended {
			[Register ("getEnded", "()Ljava/util/Date;", "GetGetEndedHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEnded.()Ljava/util/Date;", this, null);
				// The Date wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getEndedReason, caching an object-returning delegate.
		/// </summary>
		static Delegate GetGetEndedReasonHandler ()
		{
			if (cb_getEndedReason == null)
				cb_getEndedReason = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetEndedReason));
			return cb_getEndedReason;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides EndedReason.
		/// </summary>
		static IntPtr n_GetEndedReason (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's EndedReason wrapper is handed back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.EndedReason);
		}

		/// <summary>
		/// The property shares its name with its type; inside the getter, EndedReason still names
		/// the type for GetObject.
		/// </summary>
		public virtual unsafe EndedReason EndedReason {
			[Register ("getEndedReason", "()Lcom/boldchat/visitor/api/EndedReason;", "GetGetEndedReasonHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getEndedReason.()Lcom/boldchat/visitor/api/EndedReason;", this, null);
				// GetObject takes over the returned local reference and reuses an existing wrapper
				// for that Java object when one exists.
				return global::Java.Lang.Object.GetObject<EndedReason> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for isConnected; its delegate returns bool, matching the Z in the Java
		/// signature.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsConnected));
			return cb_isConnected;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides IsConnected.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The bool result is returned by value; no reference handling is involved.
			return __this.IsConnected;
		}

		/// <summary>
		/// Reads Java's isConnected; the is prefix of the Java name maps to the Is prefix of the
		/// property.
		/// </summary>
		public virtual unsafe bool IsConnected {
			[Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				// Boolean results come back by value through the Boolean invoke.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isConnected.()Z", this, null);
			}
		}

		/// <summary>
		/// Connector for isEnded, cached on first use.
		/// </summary>
		static Delegate GetIsEndedHandler ()
		{
			if (cb_isEnded == null)
				cb_isEnded = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsEnded));
			return cb_isEnded;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides IsEnded.
		/// </summary>
		static bool n_IsEnded (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the override's bool straight back to Java.
			return __this.IsEnded;
		}

		/// <summary>
		/// Reads Java's isEnded as a bool.
		/// </summary>
		public virtual unsafe bool IsEnded {
			[Register ("isEnded", "()Z", "GetIsEndedHandler")]
			get {
				// Boolean read with no argument pointer, since isEnded takes none.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEnded.()Z", this, null);
			}
		}

		/// <summary>
		/// Connector for isTimedOut, cached on first use.
		/// </summary>
		static Delegate GetIsTimedOutHandler ()
		{
			if (cb_isTimedOut == null)
				cb_isTimedOut = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsTimedOut));
			return cb_isTimedOut;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides IsTimedOut.
		/// </summary>
		static bool n_IsTimedOut (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the override's bool straight back to Java.
			return __this.IsTimedOut;
		}

		/// <summary>
		/// Reads Java's isTimedOut as a bool.
		/// </summary>
		public virtual unsafe bool IsTimedOut {
			[Register ("isTimedOut", "()Z", "GetIsTimedOutHandler")]
			get {
				// Boolean read with no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isTimedOut.()Z", this, null);
			}
		}

		/// <summary>
		/// Connector for getLanguage; strings cross JNI as object references, so the delegate
		/// returns IntPtr.
		/// </summary>
		static Delegate GetGetLanguageHandler ()
		{
			if (cb_getLanguage == null)
				cb_getLanguage = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLanguage));
			return cb_getLanguage;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Language.
		/// </summary>
		static IntPtr n_GetLanguage (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string local reference from the override's managed string,
			// which Java receives as the result.
			return JNIEnv.NewString (__this.Language);
		}

		/// <summary>
		/// Exposes Java's getLanguage as a managed string rather than a Java.Lang.String wrapper.
		/// </summary>
		public virtual unsafe string Language {
			[Register ("getLanguage", "()Ljava/lang/String;", "GetGetLanguageHandler")]
			get {
				// The call returns a local reference to a Java string.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getLanguage.()Ljava/lang/String;", this, null);
				// GetString turns the Java string into a managed string and, with
				// TransferLocalRef, releases the returned reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getStarted, caching an object-returning delegate.
		/// </summary>
		static Delegate GetGetStartedHandler ()
		{
			if (cb_getStarted == null)
				cb_getStarted = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetStarted));
			return cb_getStarted;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Started.
		/// </summary>
		static IntPtr n_GetStarted (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's Date goes back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.Started);
		}

		/// <summary>
		/// Kept as java.util.Date like Answered and Ended.
		/// </summary>
		public virtual unsafe global::Java.Util.Date Started {
			[Register ("getStarted", "()Ljava/util/Date;", "GetGetStartedHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getStarted.()Ljava/util/Date;", this, null);
				// The Date wrapper takes over the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getTypers; the Map travels as an object reference.
		/// </summary>
		static Delegate GetGetTypersHandler ()
		{
			if (cb_getTypers == null)
				cb_getTypers = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTypers));
			return cb_getTypers;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides Typers.
		/// </summary>
		static IntPtr n_GetTypers (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the override's dictionary into a Java Map local reference for the Java
			// caller.
			return JavaDictionary<global::Java.Lang.Long, Typer>.ToLocalJniHandle (__this.Typers);
		}

		/// <summary>
		/// Keys are Java.Lang.Long wrappers rather than C# long values, since a Java Map can only
		/// hold objects.
		/// </summary>
		public virtual unsafe IDictionary<global::Java.Lang.Long, Typer> Typers {
			[Register ("getTypers", "()Ljava/util/Map;", "GetGetTypersHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getTypers.()Ljava/util/Map;", this, null);
				// FromJniHandle takes over the returned local reference while building the
				// dictionary view.
				return JavaDictionary<global::Java.Lang.Long, Typer>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Connector for getVisitorID; its delegate returns long, matching the J in the Java
		/// signature.
		/// </summary>
		static Delegate GetGetVisitorIDHandler ()
		{
			if (cb_getVisitorID == null)
				cb_getVisitorID = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_J (n_GetVisitorID));
			return cb_getVisitorID;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides VisitorID.
		/// </summary>
		static long n_GetVisitorID (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the 64-bit value unchanged; Java long and C# long are both signed 64-bit.
			return __this.VisitorID;
		}

		/// <summary>
		/// Reads Java's getVisitorID as a 64-bit value.
		/// </summary>
		public virtual unsafe long VisitorID {
			[Register ("getVisitorID", "()J", "GetGetVisitorIDHandler")]
			get {
				// Uses the Int64 invoke, which matches the J return in the key.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getVisitorID.()J", this, null);
			}
		}

		/// <summary>
		/// Connector for acceptActiveAssist; its delegate takes this and one object argument and
		/// returns nothing.
		/// </summary>
		static Delegate GetAcceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler ()
		{
			if (cb_acceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ == null)
				cb_acceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AcceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_));
			return cb_acceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AcceptActiveAssist.
		/// </summary>
		static void n_AcceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The session argument is borrowed from the call frame, so the wrapper built for it
			// must not delete the reference.
			var p0 = global::Java.Lang.Object.GetObject<ActiveAssistSession> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so an override receives the call.
			__this.AcceptActiveAssist (p0);
		}

		/// <summary>
		/// Binds acceptActiveAssist, which takes an ActiveAssistSession and returns void.
		/// </summary>
		[Register ("acceptActiveAssist", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", "GetAcceptActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler")]
		public virtual unsafe void AcceptActiveAssist (ActiveAssistSession p0)
		{
			// One argument slot on the stack.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// ActiveAssistSession exposes Handle directly; a null session is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// A Java exception thrown by the method surfaces as a managed exception from this
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("acceptActiveAssist.(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", this, __args);
		}

		/// <summary>
		/// Connector for addActiveAssistListener, cached on first use.
		/// </summary>
		static Delegate GetAddActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_Handler ()
		{
			if (cb_addActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ == null)
				cb_addActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AddActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_));
			return cb_addActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddActiveAssistListener.
		/// </summary>
		static void n_AddActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener arrives as an interface; GetObject finds or makes a managed object
			// implementing IActiveAssistListener for the Java reference.
			var p0 = global::Java.Lang.Object.GetObject<IActiveAssistListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so an override receives the call.
			__this.AddActiveAssistListener (p0);
		}

		/// <summary>
		/// Registers a listener on the Java side; the ActiveAssistUpdated and BeginActiveAssist
		/// events call this for their shared implementor.
		/// </summary>
		[Register ("addActiveAssistListener", "(Lcom/boldchat/visitor/api/ActiveAssistListener;)V", "GetAddActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_Handler")]
		public virtual unsafe void AddActiveAssistListener (IActiveAssistListener p0)
		{
			// One argument slot on the stack.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Listener interfaces expose no Handle, so the argument is cast to Java.Lang.Object;
			// an implementation that does not derive from Java.Lang.Object fails this cast with
			// InvalidCastException before Java is called.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Sends the listener's handle to addActiveAssistListener.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addActiveAssistListener.(Lcom/boldchat/visitor/api/ActiveAssistListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for addChatListener, cached on first use.
		/// </summary>
		static Delegate GetAddChatListener_Lcom_boldchat_visitor_api_ChatListener_Handler ()
		{
			if (cb_addChatListener_Lcom_boldchat_visitor_api_ChatListener_ == null)
				cb_addChatListener_Lcom_boldchat_visitor_api_ChatListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AddChatListener_Lcom_boldchat_visitor_api_ChatListener_));
			return cb_addChatListener_Lcom_boldchat_visitor_api_ChatListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddChatListener.
		/// </summary>
		static void n_AddChatListener_Lcom_boldchat_visitor_api_ChatListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatListener for the borrowed Java reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual method, so an override receives the call.
			__this.AddChatListener (p0);
		}

		/// <summary>
		/// Registers a chat listener on the Java side; the ChatFatalError and ChatUpdated events
		/// use it for their shared implementor.
		/// </summary>
		[Register ("addChatListener", "(Lcom/boldchat/visitor/api/ChatListener;)V", "GetAddChatListener_Lcom_boldchat_visitor_api_ChatListener_Handler")]
		public virtual unsafe void AddChatListener (IChatListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Same cast to Java.Lang.Object as the other listener methods, which throws for an
			// implementation that is not a Java object.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Sends the listener's handle to addChatListener.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addChatListener.(Lcom/boldchat/visitor/api/ChatListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for addMessageListener, cached on first use.
		/// </summary>
		static Delegate GetAddMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_Handler ()
		{
			if (cb_addMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ == null)
				cb_addMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AddMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_));
			return cb_addMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddMessageListener.
		/// </summary>
		static void n_AddMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatMessageListener for the borrowed Java reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatMessageListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddMessageListener (p0);
		}

		/// <summary>
		/// Registers a message listener; the AutoMessage, MessageAdded and PreliminaryMessageAdded
		/// events share one implementor through it.
		/// </summary>
		[Register ("addMessageListener", "(Lcom/boldchat/visitor/api/ChatMessageListener;)V", "GetAddMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_Handler")]
		public virtual unsafe void AddMessageListener (IChatMessageListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object to reach the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Sends the listener's handle to addMessageListener.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addMessageListener.(Lcom/boldchat/visitor/api/ChatMessageListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for addQueueListener, cached on first use.
		/// </summary>
		static Delegate GetAddQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_Handler ()
		{
			if (cb_addQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ == null)
				cb_addQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AddQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_));
			return cb_addQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddQueueListener.
		/// </summary>
		static void n_AddQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatQueueListener for the borrowed Java reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatQueueListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddQueueListener (p0);
		}

		/// <summary>
		/// Registers a queue listener; the Queue event uses it for its implementor.
		/// </summary>
		[Register ("addQueueListener", "(Lcom/boldchat/visitor/api/ChatQueueListener;)V", "GetAddQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_Handler")]
		public virtual unsafe void AddQueueListener (IChatQueueListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object to reach the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Sends the listener's handle to addQueueListener.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addQueueListener.(Lcom/boldchat/visitor/api/ChatQueueListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for addTyperListener, cached on first use.
		/// </summary>
		static Delegate GetAddTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_Handler ()
		{
			if (cb_addTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ == null)
				cb_addTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_AddTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_));
			return cb_addTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides AddTyperListener.
		/// </summary>
		static void n_AddTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatTyperListener for the borrowed Java reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatTyperListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddTyperListener (p0);
		}

		/// <summary>
		/// Registers a typer listener; the Typer event uses it for its implementor.
		/// </summary>
		[Register ("addTyperListener", "(Lcom/boldchat/visitor/api/ChatTyperListener;)V", "GetAddTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_Handler")]
		public virtual unsafe void AddTyperListener (IChatTyperListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object to reach the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Sends the listener's handle to addTyperListener.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addTyperListener.(Lcom/boldchat/visitor/api/ChatTyperListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for cancelActiveAssist, with the same delegate shape as acceptActiveAssist.
		/// </summary>
		static Delegate GetCancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler ()
		{
			if (cb_cancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ == null)
				cb_cancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_CancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_));
			return cb_cancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides CancelActiveAssist.
		/// </summary>
		static void n_CancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The session reference is borrowed from the call frame.
			var p0 = global::Java.Lang.Object.GetObject<ActiveAssistSession> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CancelActiveAssist (p0);
		}

		/// <summary>
		/// Binds cancelActiveAssist, the counterpart to AcceptActiveAssist taking the same session
		/// type.
		/// </summary>
		[Register ("cancelActiveAssist", "(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", "GetCancelActiveAssist_Lcom_boldchat_visitor_api_ActiveAssistSession_Handler")]
		public virtual unsafe void CancelActiveAssist (ActiveAssistSession p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null session is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// Invokes the void Java method; a Java exception surfaces as a managed exception.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelActiveAssist.(Lcom/boldchat/visitor/api/ActiveAssistSession;)V", this, __args);
		}

		/// <summary>
		/// Connector for the two-argument changeLanguage; its delegate takes two object references.
		/// </summary>
		static Delegate GetChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Handler ()
		{
			if (cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_ == null)
				cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_ChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_));
			return cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the two-argument ChangeLanguage.
		/// </summary>
		static void n_ChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString with DoNotTransfer turns the Java string into a managed one without
			// deleting the caller's reference.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed ILanguageChangeListener for the second argument.
			var p1 = global::Java.Lang.Object.GetObject<ILanguageChangeListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ChangeLanguage (p0, p1);
		}

		/// <summary>
		/// Binds the changeLanguage overload taking a language string and a language-change
		/// listener.
		/// </summary>
		[Register ("changeLanguage", "(Ljava/lang/String;Lcom/boldchat/visitor/api/LanguageChangeListener;)V", "GetChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Handler")]
		public virtual unsafe void ChangeLanguage (string p0, ILanguageChangeListener p1)
		{
			// The Java string is created before the try block so the finally clause always has it
			// to delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The listener is cast to Java.Lang.Object for its handle; null becomes a Java
				// null.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Invokes the two-argument overload by its full signature, which keeps it apart
				// from the three-argument one.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("changeLanguage.(Ljava/lang/String;Lcom/boldchat/visitor/api/LanguageChangeListener;)V", this, __args);
			} finally {
				// Releases the temporary string even if changeLanguage throws, so repeated calls
				// do not exhaust the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for the three-argument changeLanguage; its name lists every parameter type so
		/// it gets its own cached delegate, separate from the two-argument overload.
		/// </summary>
		static Delegate GetChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_Handler ()
		{
			if (cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_ == null)
				cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLLL_V (n_ChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_));
			return cb_changeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the three-argument ChangeLanguage.
		/// </summary>
		static void n_ChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the language string without deleting the caller's reference.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<ILanguageChangeListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The third argument is resolved to a managed IFormFieldChangeListener.
			var p2 = global::Java.Lang.Object.GetObject<IFormFieldChangeListener> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ChangeLanguage (p0, p1, p2);
		}

		/// <summary>
		/// Overload that also takes a form-field change listener.
		/// </summary>
		[Register ("changeLanguage", "(Ljava/lang/String;Lcom/boldchat/visitor/api/LanguageChangeListener;Lcom/boldchat/visitor/api/FormFieldChangeListener;)V", "GetChangeLanguage_Ljava_lang_String_Lcom_boldchat_visitor_api_LanguageChangeListener_Lcom_boldchat_visitor_api_FormFieldChangeListener_Handler")]
		public virtual unsafe void ChangeLanguage (string p0, ILanguageChangeListener p1, IFormFieldChangeListener p2)
		{
			// Created before try so finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Both listeners are cast to Java.Lang.Object for their handles; either may be
				// null.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The full signature string selects the three-argument Java method.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("changeLanguage.(Ljava/lang/String;Lcom/boldchat/visitor/api/LanguageChangeListener;Lcom/boldchat/visitor/api/FormFieldChangeListener;)V", this, __args);
			} finally {
				// Releases the temporary string whether or not the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for emailChatHistory, taking one string argument.
		/// </summary>
		static Delegate GetEmailChatHistory_Ljava_lang_String_Handler ()
		{
			if (cb_emailChatHistory_Ljava_lang_String_ == null)
				cb_emailChatHistory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_EmailChatHistory_Ljava_lang_String_));
			return cb_emailChatHistory_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides EmailChatHistory.
		/// </summary>
		static void n_EmailChatHistory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument to a managed string without taking ownership.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.EmailChatHistory (p0);
		}

		/// <summary>
		/// Binds emailChatHistory, which takes one string and returns void.
		/// </summary>
		[Register ("emailChatHistory", "(Ljava/lang/String;)V", "GetEmailChatHistory_Ljava_lang_String_Handler")]
		public virtual unsafe void EmailChatHistory (string p0)
		{
			// Created before try so finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Invokes the void Java method with the string handle.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("emailChatHistory.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the temporary string even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for finishChat, cached on first use.
		/// </summary>
		static Delegate GetFinishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_Handler ()
		{
			if (cb_finishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_ == null)
				cb_finishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_FinishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_));
			return cb_finishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides FinishChat.
		/// </summary>
		static void n_FinishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatFinishedListener for the borrowed reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatFinishedListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FinishChat (p0);
		}

		/// <summary>
		/// Binds finishChat, which takes a finished listener and returns void.
		/// </summary>
		[Register ("finishChat", "(Lcom/boldchat/visitor/api/ChatFinishedListener;)V", "GetFinishChat_Lcom_boldchat_visitor_api_ChatFinishedListener_Handler")]
		public virtual unsafe void FinishChat (IChatFinishedListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The listener is cast to Java.Lang.Object for its handle; null is sent as a Java
			// null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("finishChat.(Lcom/boldchat/visitor/api/ChatFinishedListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for getUnavailableForm, with a void-returning delegate.
		/// </summary>
		static Delegate GetGetUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_Handler ()
		{
			if (cb_getUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_ == null)
				cb_getUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_GetUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_));
			return cb_getUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides GetUnavailableForm.
		/// </summary>
		static void n_GetUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatUnavailableListener for the borrowed reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatUnavailableListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetUnavailableForm (p0);
		}

		/// <summary>
		/// Returns void despite the get prefix, so it is bound as a method and not a property; the
		/// listener is its only argument.
		/// </summary>
		[Register ("getUnavailableForm", "(Lcom/boldchat/visitor/api/ChatUnavailableListener;)V", "GetGetUnavailableForm_Lcom_boldchat_visitor_api_ChatUnavailableListener_Handler")]
		public virtual unsafe void GetUnavailableForm (IChatUnavailableListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object for the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("getUnavailableForm.(Lcom/boldchat/visitor/api/ChatUnavailableListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for pingChat, whose delegate takes a bool and an object reference.
		/// </summary>
		static Delegate GetPingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_Handler ()
		{
			if (cb_pingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_ == null)
				cb_pingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZL_V (n_PingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_));
			return cb_pingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_;
		}

		/// <summary>
		/// The Java boolean arrives already converted to bool, so only the listener needs a lookup.
		/// </summary>
		static void n_PingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatRecaptureListener for the borrowed reference.
			var p1 = global::Java.Lang.Object.GetObject<IChatRecaptureListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.PingChat (p0, p1);
		}

		/// <summary>
		/// Binds pingChat, taking a boolean flag and a recapture listener.
		/// </summary>
		[Register ("pingChat", "(ZLcom/boldchat/visitor/api/ChatRecaptureListener;)V", "GetPingChat_ZLcom_boldchat_visitor_api_ChatRecaptureListener_Handler")]
		public virtual unsafe void PingChat (bool p0, IChatRecaptureListener p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// The bool is passed by value as a Java boolean; slot order matches the (Z, listener)
			// signature.
			__args [0] = new JniArgumentValue (p0);
			// Cast to Java.Lang.Object for the listener handle; null is sent as a Java null.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("pingChat.(ZLcom/boldchat/visitor/api/ChatRecaptureListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for removeActiveAssistListener, cached on first use.
		/// </summary>
		static Delegate GetRemoveActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_Handler ()
		{
			if (cb_removeActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ == null)
				cb_removeActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RemoveActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_));
			return cb_removeActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides RemoveActiveAssistListener.
		/// </summary>
		static void n_RemoveActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the borrowed reference to the managed IActiveAssistListener.
			var p0 = global::Java.Lang.Object.GetObject<IActiveAssistListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveActiveAssistListener (p0);
		}

		/// <summary>
		/// Unregisters a listener; the active-assist events call it once their shared implementor
		/// has no handlers left.
		/// </summary>
		[Register ("removeActiveAssistListener", "(Lcom/boldchat/visitor/api/ActiveAssistListener;)V", "GetRemoveActiveAssistListener_Lcom_boldchat_visitor_api_ActiveAssistListener_Handler")]
		public virtual unsafe void RemoveActiveAssistListener (IActiveAssistListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A Java.Lang.Object keeps one Java peer, so passing the same managed listener given
			// to AddActiveAssistListener sends the same Java object.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeActiveAssistListener.(Lcom/boldchat/visitor/api/ActiveAssistListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for removeChatListener, cached on first use.
		/// </summary>
		static Delegate GetRemoveChatListener_Lcom_boldchat_visitor_api_ChatListener_Handler ()
		{
			if (cb_removeChatListener_Lcom_boldchat_visitor_api_ChatListener_ == null)
				cb_removeChatListener_Lcom_boldchat_visitor_api_ChatListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RemoveChatListener_Lcom_boldchat_visitor_api_ChatListener_));
			return cb_removeChatListener_Lcom_boldchat_visitor_api_ChatListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides RemoveChatListener.
		/// </summary>
		static void n_RemoveChatListener_Lcom_boldchat_visitor_api_ChatListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the borrowed reference to the managed IChatListener.
			var p0 = global::Java.Lang.Object.GetObject<IChatListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveChatListener (p0);
		}

		/// <summary>
		/// Unregisters a chat listener; the chat events call it once their shared implementor is
		/// empty.
		/// </summary>
		[Register ("removeChatListener", "(Lcom/boldchat/visitor/api/ChatListener;)V", "GetRemoveChatListener_Lcom_boldchat_visitor_api_ChatListener_Handler")]
		public virtual unsafe void RemoveChatListener (IChatListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Sends the handle of the same Java peer used when the listener was added.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeChatListener.(Lcom/boldchat/visitor/api/ChatListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for removeMessageListener, cached on first use.
		/// </summary>
		static Delegate GetRemoveMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_Handler ()
		{
			if (cb_removeMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ == null)
				cb_removeMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RemoveMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_));
			return cb_removeMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides RemoveMessageListener.
		/// </summary>
		static void n_RemoveMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Resolves the borrowed reference to the managed IChatMessageListener.
			var p0 = global::Java.Lang.Object.GetObject<IChatMessageListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveMessageListener (p0);
		}

		/// <summary>
		/// Unregisters a message listener; the three message events call it once their shared
		/// implementor is empty.
		/// </summary>
		[Register ("removeMessageListener", "(Lcom/boldchat/visitor/api/ChatMessageListener;)V", "GetRemoveMessageListener_Lcom_boldchat_visitor_api_ChatMessageListener_Handler")]
		public virtual unsafe void RemoveMessageListener (IChatMessageListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object for the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeMessageListener.(Lcom/boldchat/visitor/api/ChatMessageListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for removeQueueListener, cached on first use.
		/// </summary>
		static Delegate GetRemoveQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_Handler ()
		{
			if (cb_removeQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ == null)
				cb_removeQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RemoveQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_));
			return cb_removeQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides RemoveQueueListener.
		/// </summary>
		static void n_RemoveQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<IChatQueueListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveQueueListener (p0);
		}

		/// <summary>
		/// Unregisters a queue listener; the Queue event calls it when its last handler goes.
		/// </summary>
		[Register ("removeQueueListener", "(Lcom/boldchat/visitor/api/ChatQueueListener;)V", "GetRemoveQueueListener_Lcom_boldchat_visitor_api_ChatQueueListener_Handler")]
		public virtual unsafe void RemoveQueueListener (IChatQueueListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object for the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeQueueListener.(Lcom/boldchat/visitor/api/ChatQueueListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for removeTyperListener, cached on first use.
		/// </summary>
		static Delegate GetRemoveTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_Handler ()
		{
			if (cb_removeTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ == null)
				cb_removeTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_RemoveTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_));
			return cb_removeTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides RemoveTyperListener.
		/// </summary>
		static void n_RemoveTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<IChatTyperListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveTyperListener (p0);
		}

		/// <summary>
		/// Unregisters a typer listener; the Typer event calls it when its last handler goes.
		/// </summary>
		[Register ("removeTyperListener", "(Lcom/boldchat/visitor/api/ChatTyperListener;)V", "GetRemoveTyperListener_Lcom_boldchat_visitor_api_ChatTyperListener_Handler")]
		public virtual unsafe void RemoveTyperListener (IChatTyperListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object for the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("removeTyperListener.(Lcom/boldchat/visitor/api/ChatTyperListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for the one-argument sendMessage, whose delegate returns a long.
		/// </summary>
		static Delegate GetSendMessage_Ljava_lang_String_Handler ()
		{
			if (cb_sendMessage_Ljava_lang_String_ == null)
				cb_sendMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_J (n_SendMessage_Ljava_lang_String_));
			return cb_sendMessage_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the one-argument SendMessage.
		/// </summary>
		static long n_SendMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument without taking ownership.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's long is returned to Java as its J result.
			return __this.SendMessage (p0);
		}

		/// <summary>
		/// Binds the sendMessage overload that takes text and returns a Java long.
		/// </summary>
		[Register ("sendMessage", "(Ljava/lang/String;)J", "GetSendMessage_Ljava_lang_String_Handler")]
		public virtual unsafe long SendMessage (string p0)
		{
			// Created before try so finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Returning from inside try still runs finally, so the string reference is deleted
				// after Java hands back its long.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("sendMessage.(Ljava/lang/String;)J", this, __args);
			} finally {
				// Releases the temporary string on both the return and the exception path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for the two-argument sendMessage; the trailing J in its name keeps its cached
		/// delegate apart from the one-argument overload.
		/// </summary>
		static Delegate GetSendMessage_Ljava_lang_String_JHandler ()
		{
			if (cb_sendMessage_Ljava_lang_String_J == null)
				cb_sendMessage_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLJ_V (n_SendMessage_Ljava_lang_String_J));
			return cb_sendMessage_Ljava_lang_String_J;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides the two-argument SendMessage; the long
		/// arrives by value.
		/// </summary>
		static void n_SendMessage_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the virtual overload, so an override receives the call.
			__this.SendMessage (p0, p1);
		}

		/// <summary>
		/// Overload taking text plus a Java long and returning void, unlike the one-argument form.
		/// </summary>
		[Register ("sendMessage", "(Ljava/lang/String;J)V", "GetSendMessage_Ljava_lang_String_JHandler")]
		public virtual unsafe void SendMessage (string p0, long p1)
		{
			// Created before try so finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The long is passed by value as a Java long in the second slot.
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("sendMessage.(Ljava/lang/String;J)V", this, __args);
			} finally {
				// Releases the temporary string even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for setVisitorName, taking one string.
		/// </summary>
		static Delegate GetSetVisitorName_Ljava_lang_String_Handler ()
		{
			if (cb_setVisitorName_Ljava_lang_String_ == null)
				cb_setVisitorName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetVisitorName_Ljava_lang_String_));
			return cb_setVisitorName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SetVisitorName.
		/// </summary>
		static void n_SetVisitorName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the Java string argument without taking ownership.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitorName (p0);
		}

		/// <summary>
		/// Bound as a method, not a property setter, because there is no matching getter here.
		/// </summary>
		[Register ("setVisitorName", "(Ljava/lang/String;)V", "GetSetVisitorName_Ljava_lang_String_Handler")]
		public virtual unsafe void SetVisitorName (string p0)
		{
			// Created before try so finally always frees it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setVisitorName.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the temporary string even if the Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Connector for setVisitorTyping, whose delegate takes a bool by value.
		/// </summary>
		static Delegate GetSetVisitorTyping_ZHandler ()
		{
			if (cb_setVisitorTyping_Z == null)
				cb_setVisitorTyping_Z = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetVisitorTyping_Z));
			return cb_setVisitorTyping_Z;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SetVisitorTyping.
		/// </summary>
		static void n_SetVisitorTyping_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVisitorTyping (p0);
		}

		/// <summary>
		/// Binds setVisitorTyping, taking a single Java boolean.
		/// </summary>
		[Register ("setVisitorTyping", "(Z)V", "GetSetVisitorTyping_ZHandler")]
		public virtual unsafe void SetVisitorTyping (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool is passed by value; no references are created, so nothing needs releasing.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setVisitorTyping.(Z)V", this, __args);
		}

		/// <summary>
		/// Connector for startChat, cached on first use.
		/// </summary>
		static Delegate GetStartChat_Lcom_boldchat_visitor_api_ChatStartListener_Handler ()
		{
			if (cb_startChat_Lcom_boldchat_visitor_api_ChatStartListener_ == null)
				cb_startChat_Lcom_boldchat_visitor_api_ChatStartListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_StartChat_Lcom_boldchat_visitor_api_ChatStartListener_));
			return cb_startChat_Lcom_boldchat_visitor_api_ChatStartListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides StartChat.
		/// </summary>
		static void n_StartChat_Lcom_boldchat_visitor_api_ChatStartListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IChatStartListener for the borrowed reference.
			var p0 = global::Java.Lang.Object.GetObject<IChatStartListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartChat (p0);
		}

		/// <summary>
		/// Binds startChat, taking a start listener and returning void.
		/// </summary>
		[Register ("startChat", "(Lcom/boldchat/visitor/api/ChatStartListener;)V", "GetStartChat_Lcom_boldchat_visitor_api_ChatStartListener_Handler")]
		public virtual unsafe void StartChat (IChatStartListener p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Cast to Java.Lang.Object for the handle; null is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("startChat.(Lcom/boldchat/visitor/api/ChatStartListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for submitPostChat, whose delegate takes two object references.
		/// </summary>
		static Delegate GetSubmitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_Handler ()
		{
			if (cb_submitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_ == null)
				cb_submitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_SubmitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_));
			return cb_submitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SubmitPostChat.
		/// </summary>
		static void n_SubmitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The form argument is borrowed from the call frame.
			var p0 = global::Java.Lang.Object.GetObject<Form> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Finds or makes a managed IPostChatSubmitListener for the second argument.
			var p1 = global::Java.Lang.Object.GetObject<IPostChatSubmitListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SubmitPostChat (p0, p1);
		}

		/// <summary>
		/// Binds submitPostChat, taking a form and a post-chat submit listener.
		/// </summary>
		[Register ("submitPostChat", "(Lcom/boldchat/visitor/api/Form;Lcom/boldchat/visitor/api/PostChatSubmitListener;)V", "GetSubmitPostChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_PostChatSubmitListener_Handler")]
		public virtual unsafe void SubmitPostChat (Form p0, IPostChatSubmitListener p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Form exposes Handle directly; a null form is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The listener is cast to Java.Lang.Object for its handle.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("submitPostChat.(Lcom/boldchat/visitor/api/Form;Lcom/boldchat/visitor/api/PostChatSubmitListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for submitPreChat, whose delegate takes two object references.
		/// </summary>
		static Delegate GetSubmitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_Handler ()
		{
			if (cb_submitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_ == null)
				cb_submitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPLL_V (n_SubmitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_));
			return cb_submitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SubmitPreChat.
		/// </summary>
		static void n_SubmitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The form argument is borrowed from the call frame.
			var p0 = global::Java.Lang.Object.GetObject<Form> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The second argument is resolved as an IChatStartListener, the same listener type
			// StartChat takes.
			var p1 = global::Java.Lang.Object.GetObject<IChatStartListener> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SubmitPreChat (p0, p1);
		}

		/// <summary>
		/// Binds submitPreChat, taking a form and a start listener.
		/// </summary>
		[Register ("submitPreChat", "(Lcom/boldchat/visitor/api/Form;Lcom/boldchat/visitor/api/ChatStartListener;)V", "GetSubmitPreChat_Lcom_boldchat_visitor_api_Form_Lcom_boldchat_visitor_api_ChatStartListener_Handler")]
		public virtual unsafe void SubmitPreChat (Form p0, IChatStartListener p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null form is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			// The listener is cast to Java.Lang.Object for its handle.
			__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("submitPreChat.(Lcom/boldchat/visitor/api/Form;Lcom/boldchat/visitor/api/ChatStartListener;)V", this, __args);
		}

		/// <summary>
		/// Connector for submitUnavailableEmail, taking one object reference.
		/// </summary>
		static Delegate GetSubmitUnavailableEmail_Lcom_boldchat_visitor_api_Form_Handler ()
		{
			if (cb_submitUnavailableEmail_Lcom_boldchat_visitor_api_Form_ == null)
				cb_submitUnavailableEmail_Lcom_boldchat_visitor_api_Form_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SubmitUnavailableEmail_Lcom_boldchat_visitor_api_Form_));
			return cb_submitUnavailableEmail_Lcom_boldchat_visitor_api_Form_;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SubmitUnavailableEmail.
		/// </summary>
		static void n_SubmitUnavailableEmail_Lcom_boldchat_visitor_api_Form_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Chat> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The form argument is borrowed from the call frame.
			var p0 = global::Java.Lang.Object.GetObject<Form> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SubmitUnavailableEmail (p0);
		}

		/// <summary>
		/// Binds submitUnavailableEmail, taking a single form.
		/// </summary>
		[Register ("submitUnavailableEmail", "(Lcom/boldchat/visitor/api/Form;)V", "GetSubmitUnavailableEmail_Lcom_boldchat_visitor_api_Form_Handler")]
		public virtual unsafe void SubmitUnavailableEmail (Form p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null form is sent as a Java null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("submitUnavailableEmail.(Lcom/boldchat/visitor/api/Form;)V", this, __args);
		}

		/// <summary>
		/// Event over the active-assist listener: the first handler added creates one
		/// IActiveAssistListenerImplementor bound to this chat and registers it with Java through
		/// AddActiveAssistListener; later handlers, from this event or BeginActiveAssist, join that
		/// same implementor.
		/// </summary>
		public event EventHandler<ActiveAssistUpdatedEventArgs> ActiveAssistUpdated
		{
			add
			{
				// Registers a new implementor with Java; EventHelper runs it only when it has just
				// created the implementor.
				Action<IActiveAssistListener> __a = (__v) => AddActiveAssistListener(__v);
				// Factory for the implementor, used when the weak field is empty or its target has
				// been collected.
				Func<IActiveAssistListenerImplementor> __c = () => new IActiveAssistListenerImplementor(this);
				// The field goes by ref so EventHelper can store a newly made implementor; the
				// last lambda attaches this handler to the implementor's updated-callback
				// delegate.
				EventHelper.AddEventHandler(ref weak_implementor_AddActiveAssistListener, __c, __a,
					(__h) => __h.OnActiveAssistUpdatedHandler += value);
			}
			// Detaches the handler; once the emptiness test holds for the implementor,
			// RemoveActiveAssistListener unregisters it and the field is cleared, so a later add
			// registers a fresh one.
			remove
			{
				Action<IActiveAssistListener> __a = (__v) => RemoveActiveAssistListener(__v);
				// Because both active-assist events share this implementor, the emptiness test is
				// applied to the implementor as a whole, not per event.
				Func<IActiveAssistListenerImplementor, bool> __b = IActiveAssistListenerImplementor.__IsEmpty;
				// The last lambda takes this handler off the updated-callback delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddActiveAssistListener, __b, __a,
					(__h) => __h.OnActiveAssistUpdatedHandler -= value);
			}
		}

		/// <summary>
		/// Second event on the same active-assist implementor and weak field as
		/// ActiveAssistUpdated, so subscribing to both registers one Java listener only.
		/// </summary>
		public event EventHandler<BeginActiveAssistEventArgs> BeginActiveAssist
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IActiveAssistListener> __a = (__v) => AddActiveAssistListener(__v);
				// Factory used when no live implementor is held.
				Func<IActiveAssistListenerImplementor> __c = () => new IActiveAssistListenerImplementor(this);
				// Attaches the handler to the implementor's begin-callback delegate.
				EventHelper.AddEventHandler(ref weak_implementor_AddActiveAssistListener, __c, __a,
		        		(__h) => __h.OnBeginActiveAssistHandler += value);
			}
			// Unregisters the Java listener only once the shared implementor has no handlers from
			// either active-assist event.
			remove
			{
				Action<IActiveAssistListener> __a = (__v) => RemoveActiveAssistListener(__v);
				Func<IActiveAssistListenerImplementor, bool> __b = IActiveAssistListenerImplementor.__IsEmpty;
				// Takes this handler off the begin-callback delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddActiveAssistListener, __b, __a,
					(__h) => __h.OnBeginActiveAssistHandler -= value);
			}
		}
		/// <summary>
		/// Shares the chat listener implementor with ChatUpdated through
		/// weak_implementor_AddChatListener, so one Java registration serves both events.
		/// </summary>
		public event EventHandler<ChatFatalErrorEventArgs> ChatFatalError
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatListener> __a = (__v) => AddChatListener(__v);
				// Factory used when no live implementor is held.
				Func<IChatListenerImplementor> __c = () => new IChatListenerImplementor(this);
				// Attaches the handler to the fatal-error delegate on the shared implementor.
				EventHelper.AddEventHandler(ref weak_implementor_AddChatListener, __c, __a,
					(__h) => __h.OnChatFatalErrorHandler += value);
			}
			// Removes the handler; the Java listener is dropped only when the implementor is empty
			// for both chat events.
			remove
			{
				Action<IChatListener> __a = (__v) => RemoveChatListener(__v);
				Func<IChatListenerImplementor, bool> __b = IChatListenerImplementor.__IsEmpty;
				// Takes this handler off the fatal-error delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddChatListener, __b, __a,
					(__h) => __h.OnChatFatalErrorHandler -= value);
			}
		}
		/// <summary>
		/// Second event on the shared chat listener implementor.
		/// </summary>
		public event EventHandler<ChatUpdatedEventArgs> ChatUpdated
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatListener> __a = (__v) => AddChatListener(__v);
				Func<IChatListenerImplementor> __c = () => new IChatListenerImplementor(this);
				// Attaches the handler to the updated delegate on the shared implementor.
				EventHelper.AddEventHandler(ref weak_implementor_AddChatListener, __c, __a,
					(__h) => __h.OnChatUpdatedHandler += value);
			}
			// Removes the handler; RemoveChatListener runs only when no chat handlers remain.
			remove
			{
				Action<IChatListener> __a = (__v) => RemoveChatListener(__v);
				Func<IChatListenerImplementor, bool> __b = IChatListenerImplementor.__IsEmpty;
				// Takes this handler off the updated delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddChatListener, __b, __a,
					(__h) => __h.OnChatUpdatedHandler -= value);
			}
		}
		/// <summary>
		/// First of three events sharing the message listener implementor through
		/// weak_implementor_AddMessageListener.
		/// </summary>
		public event EventHandler<AutoMessageEventArgs> AutoMessage
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatMessageListener> __a = (__v) => AddMessageListener(__v);
				// The factory and the AddEventHandler call share one line; the call still receives
				// the field, the factory, the registration action and the attach lambda in that
				// order.
				Func<IChatMessageListenerImplementor> __c = () => new IChatMessageListenerImplementor(this);	EventHelper.AddEventHandler(ref weak_implementor_AddMessageListener, __c, __a,
					(__h) => __h.OnAutoMessageHandler += value);
			}
			// Removes the handler; RemoveMessageListener runs only when none of the three message
			// events has handlers left.
			remove
			{
				Action<IChatMessageListener> __a = (__v) => RemoveMessageListener(__v);
				Func<IChatMessageListenerImplementor, bool> __b = IChatMessageListenerImplementor.__IsEmpty;
				// Takes this handler off the auto-message delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddMessageListener, __b, __a,
					(__h) => __h.OnAutoMessageHandler -= value);
			}
		}
		/// <summary>
		/// Second event on the shared message listener implementor.
		/// </summary>
		public event EventHandler<MessageAddedEventArgs> MessageAdded
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatMessageListener> __a = (__v) => AddMessageListener(__v);
				Func<IChatMessageListenerImplementor> __c = () => new IChatMessageListenerImplementor(this);
				// Attaches the handler to the message-added delegate on the shared implementor.
				EventHelper.AddEventHandler(ref weak_implementor_AddMessageListener, __c, __a,
					(__h) => __h.OnMessageAddedHandler += value);
			}
			// Removes the handler; the Java listener stays while any message event still has
			// handlers.
			remove
			{
				Action<IChatMessageListener> __a = (__v) => RemoveMessageListener(__v);
				Func<IChatMessageListenerImplementor, bool> __b = IChatMessageListenerImplementor.__IsEmpty;
				// Takes this handler off the message-added delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddMessageListener, __b, __a,
					(__h) => __h.OnMessageAddedHandler -= value);
			}
		}
		/// <summary>
		/// Third event on the shared message listener implementor.
		/// </summary>
		public event EventHandler<PreliminaryMessageAddedEventArgs> PreliminaryMessageAdded
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatMessageListener> __a = (__v) => AddMessageListener(__v);
				Func<IChatMessageListenerImplementor> __c = () => new IChatMessageListenerImplementor(this);
				// Attaches the handler to the preliminary-message delegate on the shared
				// implementor.
				EventHelper.AddEventHandler(ref weak_implementor_AddMessageListener, __c, __a,
	        		(__h) => __h.OnPreliminaryMessageAddedHandler += value);
			}
			// Removes the handler; the Java listener stays while any message event still has
			// handlers.
			remove
			{
				Action<IChatMessageListener> __a = (__v) => RemoveMessageListener(__v);
				Func<IChatMessageListenerImplementor, bool> __b = IChatMessageListenerImplementor.__IsEmpty;
				// Takes this handler off the preliminary-message delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddMessageListener, __b, __a,
					(__h) => __h.OnPreliminaryMessageAddedHandler -= value);
			}
		}
		/// <summary>
		/// Only event on the queue listener, so its implementor exposes a single delegate named
		/// Handler; removing the last handler unregisters the Java listener.
		/// </summary>
		public event EventHandler<ChatQueueEventArgs> Queue
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatQueueListener> __a = (__v) => AddQueueListener(__v);
				Func<IChatQueueListenerImplementor> __c = () => new IChatQueueListenerImplementor(this);
				// Attaches the handler to the implementor's single Handler delegate.
				EventHelper.AddEventHandler(ref weak_implementor_AddQueueListener, __c, __a,
					(__h) => __h.Handler += value);
			}
			// Once the queue implementor is empty, RemoveQueueListener unregisters it and the weak
			// field is cleared.
			remove
			{
				Action<IChatQueueListener> __a = (__v) => RemoveQueueListener(__v);
				Func<IChatQueueListenerImplementor, bool> __b = IChatQueueListenerImplementor.__IsEmpty;
				// Takes this handler off the single Handler delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddQueueListener, __b, __a,
					(__h) => __h.Handler -= value);
			}
		}
		/// <summary>
		/// Only event on the typer listener, with the same single-delegate Handler shape as Queue.
		/// </summary>
		public event EventHandler<ChatTyperEventArgs> Typer
		{
			add
			{
				// Registration action used only when a new implementor is made.
				Action<IChatTyperListener> __a = (__v) => AddTyperListener(__v);
				Func<IChatTyperListenerImplementor> __c = () => new IChatTyperListenerImplementor(this);
				// Attaches the handler to the implementor's single Handler delegate.
				EventHelper.AddEventHandler(ref weak_implementor_AddTyperListener, __c, __a,
					(__h) => __h.Handler += value);
			}
			// Once the typer implementor is empty, RemoveTyperListener unregisters it and the weak
			// field is cleared.
			remove
			{
				Action<IChatTyperListener> __a = (__v) => RemoveTyperListener(__v);
				Func<IChatTyperListenerImplementor, bool> __b = IChatTyperListenerImplementor.__IsEmpty;
				// Takes this handler off the single Handler delegate.
				EventHelper.RemoveEventHandler(ref weak_implementor_AddTyperListener, __b, __a,
					(__h) => __h.Handler -= value);
			}
		}
	}
}
