/*
 * Bridges a Java listener interface to .NET events. The constructor creates a matching Java peer
 * object, and Java code then calls the interface methods on it. Each method forwards its arguments
 * to the handler delegate field of the same name. Every forward reads that field once, skips the
 * call when it is null, and passes the sender captured at construction along with a freshly built
 * event-args object. __IsEmpty tells a caller whether any handler is still attached.
 */
using System;
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Java.Interop;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api.Internal {

	/// <summary>
	/// The registered name is the Java class this peer stands for, and Java calls made on that
	/// class reach the methods below.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/boldchat/visitor/api/internal/VisitorMessageListenerImplementor")]
	internal sealed class IVisitorMessageListenerImplementor : global::Java.Lang.Object, global::Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListener {
		/// <summary>
		/// This object is passed as the sender argument to every handler. It is set once in the
		/// constructor and never changed afterwards.
		/// </summary>
		object sender;

		/// <summary>
		/// These are public fields rather than events, so callers assign or combine delegates
		/// directly. A null field means the matching callback is ignored.
		/// </summary>
		public global::System.EventHandler<AddMessageEventArgs> AddMessageHandler;
		public global::System.EventHandler<AutoMessageEventArgs> AutoMessageHandler;
		public global::System.EventHandler<BeginActiveAssistEventArgs> BeginActiveAssistHandler;
		public global::System.EventHandler<ChatClosedEventArgs> ChatClosedHandler;
		/// <summary>
		/// Heartbeat carries no data, so its handler is a plain EventHandler and receives an empty
		/// EventArgs.
		/// </summary>
		public global::System.EventHandler HeartbeatHandler;
		public global::System.EventHandler<CloseEventArgs> OnCloseHandler;
		public global::System.EventHandler<ErrorEventArgs> OnErrorHandler;
		public global::System.EventHandler<OpenEventArgs> OnOpenHandler;
		public global::System.EventHandler<ReconnectingEventArgs> OnReconnectingHandler;
		public global::System.EventHandler<RedirectEventArgs> RedirectHandler;
		public global::System.EventHandler<ResetEventArgs> ResetHandler;
		public global::System.EventHandler<UpdateActiveAssistEventArgs> UpdateActiveAssistHandler;
		public global::System.EventHandler<UpdateBusyEventArgs> UpdateBusyHandler;
		public global::System.EventHandler<UpdateChatEventArgs> UpdateChatHandler;
		public global::System.EventHandler<UpdateTyperEventArgs> UpdateTyperHandler;

		/// <summary>
		/// StartCreateInstance allocates the Java object for the parameterless "()V" signature and
		/// returns a local reference, which the base takes over through TransferLocalRef.
		/// FinishCreateInstance then runs the Java constructor on that handle. The two calls must
		/// stay in this order, because the second needs the handle the base constructor stored.
		/// </summary>
		public IVisitorMessageListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/visitor/api/internal/VisitorMessageListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void AddMessage (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			// The field is copied into a local before the null check, so a handler cleared by
			// another thread between the check and the call cannot cause a NullReferenceException.
			var __h = AddMessageHandler;
			if (__h != null)
				__h (sender, new AddMessageEventArgs (p0, p1));
		}

		public void AutoMessage (string? p0)
		{
			var __h = AutoMessageHandler;
			if (__h != null)
				__h (sender, new AutoMessageEventArgs (p0));
		}

		public void BeginActiveAssist (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0)
		{
			var __h = BeginActiveAssistHandler;
			if (__h != null)
				__h (sender, new BeginActiveAssistEventArgs (p0));
		}

		public void ChatClosed (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			var __h = ChatClosedHandler;
			if (__h != null)
				__h (sender, new ChatClosedEventArgs (p0));
		}

		public void Heartbeat ()
		{
			var __h = HeartbeatHandler;
			if (__h != null)
				__h (sender, new global::System.EventArgs ());
		}

		/// <summary>
		/// All four Java arguments go unchanged into CloseEventArgs, in the same order.
		/// </summary>
		public void OnClose (int p0, string? p1, bool p2, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p3)
		{
			var __h = OnCloseHandler;
			if (__h != null)
				__h (sender, new CloseEventArgs (p0, p1, p2, p3));
		}

		public void OnError (global::Java.Lang.Exception p0, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1)
		{
			var __h = OnErrorHandler;
			if (__h != null)
				__h (sender, new ErrorEventArgs (p0, p1));
		}

		public void OnOpen (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			var __h = OnOpenHandler;
			if (__h != null)
				__h (sender, new OpenEventArgs (p0));
		}

		public void OnReconnecting (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			var __h = OnReconnectingHandler;
			if (__h != null)
				__h (sender, new ReconnectingEventArgs (p0));
		}

		public void Redirect (string? p0, global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p1)
		{
			var __h = RedirectHandler;
			if (__h != null)
				__h (sender, new RedirectEventArgs (p0, p1));
		}

		public void Reset (global::Com.Boldchat.Visitor.Api.Internal.VisitorMessageProcessor p0)
		{
			var __h = ResetHandler;
			if (__h != null)
				__h (sender, new ResetEventArgs (p0));
		}

		public void UpdateActiveAssist (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			var __h = UpdateActiveAssistHandler;
			if (__h != null)
				__h (sender, new UpdateActiveAssistEventArgs (p0, p1));
		}

		public void UpdateBusy (global::Com.Boldchat.Visitor.Api.Json.JSONObject p0)
		{
			var __h = UpdateBusyHandler;
			if (__h != null)
				__h (sender, new UpdateBusyEventArgs (p0));
		}

		public void UpdateChat (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			var __h = UpdateChatHandler;
			if (__h != null)
				__h (sender, new UpdateChatEventArgs (p0, p1));
		}

		public void UpdateTyper (long p0, global::Com.Boldchat.Visitor.Api.Json.JSONObject p1)
		{
			var __h = UpdateTyperHandler;
			if (__h != null)
				__h (sender, new UpdateTyperEventArgs (p0, p1));
		}
		/// <summary>
		/// Returns true only when all fifteen handler fields are null, so a single attached handler
		/// makes it false. The argument must not be null, because its fields are read directly.
		/// </summary>
		internal static bool __IsEmpty (IVisitorMessageListenerImplementor value)
		{
			return value.AddMessageHandler == null && value.AutoMessageHandler == null && value.BeginActiveAssistHandler == null && value.ChatClosedHandler == null && value.HeartbeatHandler == null && value.OnCloseHandler == null && value.OnErrorHandler == null && value.OnOpenHandler == null && value.OnReconnectingHandler == null && value.RedirectHandler == null && value.ResetHandler == null && value.UpdateActiveAssistHandler == null && value.UpdateBusyHandler == null && value.UpdateChatHandler == null && value.UpdateTyperHandler == null;
		}
	}
}
