/*
 * Exposes the Java chat-session class, its Builder and its two listener interfaces to managed
 * Android code over JNI. Managed calls such as Start or EndChat pack their arguments into JNI
 * values and dispatch through a per-class member cache, keyed by strings of the form
 * name.signature. The static n_ methods run the other way: they turn calls from Java into calls on
 * managed overrides or managed listener implementations. Invoker classes wrap Java objects that
 * implement the listeners, and implementor classes are Java-visible objects that forward callbacks
 * to .NET delegates. The ChatForm event keeps one weakly held implementor registered through
 * SetChatFormListener, and removes it once the last handler is gone.
 */
using System;
using System.CodeDom.Compiler;
using Android.Runtime;
using Android.Views;
using Android.Content.PM;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using Android.OS;
using Java.Interop;
using Android.Content;
using Android.Media;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Gestures;
using Android.Views.Animations;
using Android.Views.Accessibility;
using Android.Text.Method;
using Android.Text.Style;
using Android.Database;

namespace Com.Boldchat.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']"
	[global::Android.Runtime.Register ("com/boldchat/sdk/BoldChatSession", DoNotGenerateAcw=true)]
	public class BoldChatSession : global::Java.Lang.Object {

		/// <summary>
		/// Caches the Java class handle and the resolved method IDs for
		/// com/boldchat/sdk/BoldChatSession. Every instance call and static call below looks up its
		/// target here by its __id string. An __id that does not exactly match the Java method name
		/// and JNI signature fails at run time, not at compile time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatSession", typeof (BoldChatSession));

		/// <summary>
		/// Raw handle of the Java class, resolved through the member cache and internal so that
		/// other code in the assembly can reach it. Both invoker classes below declare an instance
		/// field with this same name, and inside them that field hides this property.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the base Java.Lang.Object machinery this class's member cache, so members resolve
		/// against com/boldchat/sdk/BoldChatSession and not against a base class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, marks where this binding sits in the class hierarchy. If
		/// the runtime type of an instance is exactly this type, calls dispatch virtually. If it is
		/// a managed subclass, the Java method is called non-virtually, so an override that calls
		/// base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered in the member cache, which is BoldChatSession itself. It is
		/// compared with the runtime type of this to choose between virtual and non-virtual
		/// dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Weak reference to the IChatFormListenerImplementor that the ChatForm event has
		/// registered. Because it is weak, this wrapper does not on its own keep the implementor
		/// alive. When the target is gone, the next add to the event creates and registers a new
		/// implementor.
		/// </summary>
		WeakReference weak_implementor_SetChatFormListener;

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example the session
		/// that Builder.Build returns. The transfer argument says whether this wrapper takes over
		/// the JNI reference it is given or only borrows it.
		/// </summary>
		protected BoldChatSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Marshalling delegate for calls from Java into isChatActive. It stays null until the
		/// connector first asks for it, and is then shared by all instances.
		/// </summary>
		static Delegate cb_isChatActive;
#pragma warning disable 0169
		static Delegate GetIsChatActiveHandler ()
		{
			// The delegate type name encodes the native shape: PP is the JNI environment plus the
			// this pointer, and Z after the underscore is a boolean result. PPZ_V later means one
			// boolean argument and no result, and PPLL_V means two object arguments. There is no
			// lock here, so concurrent first calls may each build a delegate; the last assignment
			// is the one kept.
			if (cb_isChatActive == null)
				cb_isChatActive = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsChatActive);
			return cb_isChatActive;
		}

		/// <summary>
		/// Entry point that Java reaches through the delegate. DoNotTransfer maps native__this to
		/// its managed peer without taking ownership, because the reference still belongs to the
		/// Java caller.
		/// </summary>
		static bool n_IsChatActive (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the property virtually, so Java observes a managed override's value, not the
			// Java body's value.
			return __this.IsChatActive;
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks Java on every read, so the managed side holds no cached copy that could go stale.
		/// </summary>
		public virtual unsafe bool IsChatActive {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='isChatActive' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isChatActive", "()Z", "GetIsChatActiveHandler")]
			get {
				// Member-cache key: method name, a dot, then the JNI signature. Here ()Z means no
				// parameters and a Java boolean result, which is why the boolean Invoke helper is
				// used below.
				const string __id = "isChatActive.()Z";
				try {
					// A null argument pointer is passed because the method takes no parameters.
					// The helper then picks virtual or non-virtual dispatch from the runtime type
					// of this.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into addMenuItems, created once on first request.
		/// </summary>
		static Delegate cb_addMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_;
#pragma warning disable 0169
		/// <summary>
		/// Connector that the Register attribute on AddMenuItems names, so a managed override of
		/// AddMenuItems receives calls made from Java.
		/// </summary>
		static Delegate GetAddMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_Handler ()
		{
			if (cb_addMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_ == null)
				cb_addMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_);
			return cb_addMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_;
		}

		/// <summary>
		/// Wraps the inflater handle and the menu handle as managed objects without taking their
		/// references. A zero handle comes out as null. The menu is an interface type, so a Java
		/// menu with no managed peer gets an invoker wrapper.
		/// </summary>
		static void n_AddMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MenuInflater p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MenuInflater> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenu p1 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenu> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls virtually, so a subclass override runs in place of the Java implementation.
			__this.AddMenuItems (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='addMenuItems' and count(parameter)=2 and parameter[1][@type='android.view.MenuInflater'] and parameter[2][@type='android.view.Menu']]"
		[global::Android.Runtime.Register ("addMenuItems", "(Landroid/view/MenuInflater;Landroid/view/Menu;)V", "GetAddMenuItems_Landroid_view_MenuInflater_Landroid_view_Menu_Handler")]
		public unsafe virtual void AddMenuItems (global::Android.Views.MenuInflater p0, global::Android.Views.IMenu p1)
		{
			// Two object parameters, MenuInflater then Menu, and a void result. The order of the
			// entries in the argument array below must follow this order.
			const string __id = "addMenuItems.(Landroid/view/MenuInflater;Landroid/view/Menu;)V";
			try {
				// The argument array lives on the stack only for the length of this call. Its size
				// must equal the number of parameters in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null inflater goes across as a zero handle, which Java receives as null.
				// Otherwise the cast to Java.Lang.Object exposes the handle of the wrapped Java
				// object.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// A void method, so the void helper is used and nothing comes back to release.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into closeChat.
		/// </summary>
		static Delegate cb_closeChat;
#pragma warning disable 0169
		/// <summary>
		/// Connector the Register attribute on CloseChat points to. It is used only when a managed
		/// type overrides CloseChat.
		/// </summary>
		static Delegate GetCloseChatHandler ()
		{
			if (cb_closeChat == null)
				cb_closeChat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CloseChat);
			return cb_closeChat;
		}

		/// <summary>
		/// Routes a closeChat call from Java to the managed method, so an override runs in place of
		/// the Java body.
		/// </summary>
		static void n_CloseChat (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CloseChat ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='closeChat' and count(parameter)=0]"
		[global::Android.Runtime.Register ("closeChat", "()V", "GetCloseChatHandler")]
		public unsafe virtual void CloseChat ()
		{
			// ()V means no parameters and no result, so null is passed as the argument pointer
			// below.
			const string __id = "closeChat.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into endChat(boolean).
		/// </summary>
		static Delegate cb_endChat_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector used when a managed subclass overrides EndChat. The delegate type PPZ_V
		/// carries one boolean and returns nothing.
		/// </summary>
		static Delegate GetEndChat_ZHandler ()
		{
			if (cb_endChat_Z == null)
				cb_endChat_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_EndChat_Z);
			return cb_endChat_Z;
		}

		/// <summary>
		/// The Java boolean arrives already converted to bool by the delegate type, so only the
		/// peer lookup is done before calling the managed method.
		/// </summary>
		static void n_EndChat_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EndChat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='endChat' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("endChat", "(Z)V", "GetEndChat_ZHandler")]
		public unsafe virtual void EndChat (bool p0)
		{
			// (Z)V means a single Java boolean parameter and a void result.
			const string __id = "endChat.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is stored as a JNI boolean value. No reference is created, so unlike
				// the string-taking methods there is nothing to delete afterwards.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='getBranding' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map'] and parameter[3][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getBranding", "(Ljava/lang/String;Ljava/util/Map;Landroid/content/Context;)Ljava/lang/String;", "")]
		protected static unsafe string GetBranding (string p0, global::System.Collections.Generic.IDictionary<string, string> p1, global::Android.Content.Context p2)
		{
			// A static method whose Register attribute has an empty connector. Java never calls
			// back into managed code for it, and a subclass cannot override it; derived types can
			// only call it.
			const string __id = "getBranding.(Ljava/lang/String;Ljava/util/Map;Landroid/content/Context;)Ljava/lang/String;";
			// Creates a Java string as a local reference, which must be released below. A null
			// string gives a zero handle, which reaches Java as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Converts the dictionary into a local reference to a java.util.Map with string keys
			// and string values. This reference is also released in finally.
			IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The context is passed as its existing handle. That handle belongs to its
				// wrapper, so it is not deleted here.
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Dispatched through StaticMethods, so there is no instance and no choice between
				// virtual and non-virtual calls.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef lets GetString release the returned local reference after
				// reading its characters. A Java null result becomes a null .NET string.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releasing both local references in finally frees them even when the Java call
				// throws. Local references held by a native frame count against a limited table
				// until the frame returns.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into getChatAvailability.
		/// </summary>
		static Delegate cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for managed overrides of GetChatAvailability. The delegate takes one object
		/// reference and returns nothing.
		/// </summary>
		static Delegate GetGetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_Handler ()
		{
			if (cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ == null)
				cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_);
			return cb_getChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_;
		}

		/// <summary>
		/// Wraps the listener handle as IChatAvailabilityListener. If that Java object has no
		/// managed peer, GetObject builds one through the interface's invoker type.
		/// </summary>
		static void n_GetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetChatAvailability (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='getChatAvailability' and count(parameter)=1 and parameter[1][@type='com.boldchat.visitor.api.ChatAvailabilityListener']]"
		[global::Android.Runtime.Register ("getChatAvailability", "(Lcom/boldchat/visitor/api/ChatAvailabilityListener;)V", "GetGetChatAvailability_Lcom_boldchat_visitor_api_ChatAvailabilityListener_Handler")]
		public unsafe virtual void GetChatAvailability (global::Com.Boldchat.Visitor.Api.IChatAvailabilityListener p0)
		{
			const string __id = "getChatAvailability.(Lcom/boldchat/visitor/api/ChatAvailabilityListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener reaches Java as null. What the Java method then does is decided
				// on the Java side.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into menuItemSelected. Its delegate type takes one
		/// reference and returns a boolean.
		/// </summary>
		static Delegate cb_menuItemSelected_Landroid_view_MenuItem_;
#pragma warning disable 0169
		/// <summary>
		/// Connector that lets a managed override of MenuItemSelected receive calls from Java and
		/// return its answer to them.
		/// </summary>
		static Delegate GetMenuItemSelected_Landroid_view_MenuItem_Handler ()
		{
			if (cb_menuItemSelected_Landroid_view_MenuItem_ == null)
				cb_menuItemSelected_Landroid_view_MenuItem_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_MenuItemSelected_Landroid_view_MenuItem_);
			return cb_menuItemSelected_Landroid_view_MenuItem_;
		}

		/// <summary>
		/// Runs the managed method and passes its boolean straight back as the Java return value.
		/// </summary>
		static bool n_MenuItemSelected_Landroid_view_MenuItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.IMenuItem p0 = global::Java.Lang.Object.GetObject<global::Android.Views.IMenuItem> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.MenuItemSelected (p0);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='menuItemSelected' and count(parameter)=1 and parameter[1][@type='android.view.MenuItem']]"
		[global::Android.Runtime.Register ("menuItemSelected", "(Landroid/view/MenuItem;)Z", "GetMenuItemSelected_Landroid_view_MenuItem_Handler")]
		public unsafe virtual bool MenuItemSelected (global::Android.Views.IMenuItem p0)
		{
			// The signature ends in Z, so the boolean helper must be used; an Invoke helper whose
			// return type differs from the signature would make the wrong JNI call.
			const string __id = "menuItemSelected.(Landroid/view/MenuItem;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Returns whatever Java reported for the menu item. The Java side decides what
				// true means.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into removeListener.
		/// </summary>
		static Delegate cb_removeListener;
#pragma warning disable 0169
		/// <summary>
		/// Connector used when a managed subclass overrides RemoveListener.
		/// </summary>
		static Delegate GetRemoveListenerHandler ()
		{
			if (cb_removeListener == null)
				cb_removeListener = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_RemoveListener);
			return cb_removeListener;
		}

		/// <summary>
		/// Sends a removeListener call from Java to the managed method, so an override sees it.
		/// </summary>
		static void n_RemoveListener (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveListener ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='removeListener' and count(parameter)=0]"
		[global::Android.Runtime.Register ("removeListener", "()V", "GetRemoveListenerHandler")]
		public unsafe virtual void RemoveListener ()
		{
			// No parameters and no result, like closeChat and start.
			const string __id = "removeListener.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='runMain' and count(parameter)=2 and parameter[1][@type='java.lang.Runnable'] and parameter[2][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("runMain", "(Ljava/lang/Runnable;Landroid/content/Context;)V", "")]
		protected static unsafe void RunMain (global::Java.Lang.IRunnable p0, global::Android.Content.Context p1)
		{
			// Static like GetBranding, with no connector. The runnable and the context both travel
			// as their existing handles, and null becomes a zero handle.
			const string __id = "runMain.(Ljava/lang/Runnable;Landroid/content/Context;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The cast needs the IRunnable to be a Java.Lang.Object, which is what gives it a
				// Java peer handle. Any other implementation throws InvalidCastException here
				// before Java is called.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Static void dispatch. Whatever Java does with the runnable happens after this
				// returns control to the caller's thread.
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into the session's setChatFormListener.
		/// </summary>
		static Delegate cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for managed overrides of SetChatFormListener.
		/// </summary>
		static Delegate GetSetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_Handler ()
		{
			if (cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ == null)
				cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_);
			return cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_;
		}

		/// <summary>
		/// The listener handle may belong to a managed implementor or to a plain Java object.
		/// GetObject returns the existing peer if there is one, and otherwise an
		/// IChatFormListenerInvoker.
		/// </summary>
		static void n_SetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetChatFormListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='setChatFormListener' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatSession.ChatFormListener']]"
		[global::Android.Runtime.Register ("setChatFormListener", "(Lcom/boldchat/sdk/BoldChatSession$ChatFormListener;)V", "GetSetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_Handler")]
		public unsafe virtual void SetChatFormListener (global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener p0)
		{
			// The nested Java interface appears as BoldChatSession$ChatFormListener, with the
			// dollar sign that JNI uses for nested classes.
			const string __id = "setChatFormListener.(Lcom/boldchat/sdk/BoldChatSession$ChatFormListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The ChatForm event accessors call this same method: they pass an implementor on
				// the first add and null once the last handler has been removed.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='setCurrentState' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatState']]"
		[global::Android.Runtime.Register ("setCurrentState", "(Lcom/boldchat/sdk/BoldChatState;)V", "")]
		protected static unsafe void SetCurrentState (global::Com.Boldchat.Sdk.BoldChatState p0)
		{
			// Static with no connector. It passes one BoldChatState object to Java, and null is
			// allowed through as a zero handle.
			const string __id = "setCurrentState.(Lcom/boldchat/sdk/BoldChatState;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into the session's setListener.
		/// </summary>
		static Delegate cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_;
#pragma warning disable 0169
		/// <summary>
		/// Connector used when a managed subclass overrides SetListener.
		/// </summary>
		static Delegate GetSetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_Handler ()
		{
			if (cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ == null)
				cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_);
			return cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_;
		}

		/// <summary>
		/// Wraps the session-listener handle. A Java object with no managed peer gets an
		/// IBoldChatSessionListenerInvoker.
		/// </summary>
		static void n_SetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetListener (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='setListener' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatSession.BoldChatSessionListener']]"
		[global::Android.Runtime.Register ("setListener", "(Lcom/boldchat/sdk/BoldChatSession$BoldChatSessionListener;)V", "GetSetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_Handler")]
		public unsafe virtual void SetListener (global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener p0)
		{
			// The parameter type is the nested interface BoldChatSession$BoldChatSessionListener.
			const string __id = "setListener.(Lcom/boldchat/sdk/BoldChatSession$BoldChatSessionListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual dispatch as in the other instance methods. Passing null sends a Java
				// null listener.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Marshalling delegate for Java calls into start.
		/// </summary>
		static Delegate cb_start;
#pragma warning disable 0169
		/// <summary>
		/// Connector for managed overrides of Start.
		/// </summary>
		static Delegate GetStartHandler ()
		{
			if (cb_start == null)
				cb_start = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Start);
			return cb_start;
		}

		/// <summary>
		/// Lets Java's start reach a managed override of Start.
		/// </summary>
		static void n_Start (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Boldchat.Sdk.BoldChatSession __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Start ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/method[@name='start' and count(parameter)=0]"
		[global::Android.Runtime.Register ("start", "()V", "GetStartHandler")]
		public unsafe virtual void Start ()
		{
			// ()V, so no argument array is built.
			const string __id = "start.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Presents the single Java chat-form listener slot as a .NET event. All subscribers share
		/// one implementor whose Handler is a multicast delegate, so there is never more than one
		/// Java listener per session through this event.
		/// </summary>
		public event EventHandler<ChatFormEventArgs> ChatForm {
			add {
				// EventHelper checks the weak reference first. If no live implementor exists, it
				// creates one with __CreateIChatFormListenerImplementor, registers it through
				// SetChatFormListener and stores it weakly. In every case it then appends value to
				// that implementor's Handler.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener, global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListenerImplementor> (
						ref weak_implementor_SetChatFormListener,
						__CreateIChatFormListenerImplementor,
						SetChatFormListener,
						__h => __h.Handler += value);
			}
			// Removing a handler that was never added leaves Handler unchanged.
			remove {
				// Removes value from the implementor's Handler. When __IsEmpty then reports no
				// handlers left, SetChatFormListener(null) is called, so Java stops calling an
				// implementor that would only return false.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener, global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListenerImplementor> (
						ref weak_implementor_SetChatFormListener,
						global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListenerImplementor.__IsEmpty,
						__v => SetChatFormListener (null),
						__h => __h.Handler -= value);
			}
		}
		
		/// <summary>
		/// Factory handed to EventHelper. It passes this session as the sender, which every
		/// ChatForm handler then receives.
		/// </summary>
		IChatFormListenerImplementor __CreateIChatFormListenerImplementor ()
		{
			return new IChatFormListenerImplementor (this);
		}
		
		private global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListenerImplementor __CreateIBoldChatSessionListenerImplementor ()
		{
			return new global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListenerImplementor (this);
		}
		
		/// <summary>
		/// Managed proxy for a Java object that implements BoldChatSessionListener. It is created
		/// when such an object enters managed code without a managed peer, and each interface call
		/// is forwarded back to the Java object over JNI.
		/// </summary>
		[Register ("com/boldchat/sdk/BoldChatSession$BoldChatSessionListener", DoNotGenerateAcw=true)]
		internal class IBoldChatSessionListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener {

			/// <summary>
			/// This member cache is tied to the listener interface's Java type. It serves Validate
			/// and the JniPeerMembers override; the method calls below resolve through class_ref
			/// instead.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatSession$BoldChatSessionListener", typeof (IBoldChatSessionListenerInvoker));

			/// <summary>
			/// Class handle of the interface itself. It is used only in Validate to check that an
			/// incoming object implements the interface.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class of the wrapped object instead of the interface class,
			/// because method IDs below are resolved against that class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. This invoker owns it: it is
			/// set in the constructor and freed in Dispose. Inside this type the field hides the
			/// outer BoldChatSession.class_ref.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object registered for handle, or a new invoker if none exists.
			/// The transfer argument decides who owns the passed reference afterwards.
			/// </summary>
			public static global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. An object of the wrong type
			/// therefore fails at once with an InvalidCastException naming both classes, not later
			/// at a method-ID lookup.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.sdk.BoldChatSession.BoldChatSessionListener"));
				return handle;
			}

			/// <summary>
			/// The class reference is zeroed after it is deleted, so calling Dispose a second time
			/// does not delete it again. The base Dispose then releases the object reference
			/// itself.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// GetObjectClass returns a local reference, which would become invalid once the
			/// current native frame returns. Promoting it to a global reference keeps class_ref
			/// valid across later calls and threads, and the local copy is deleted straight away.
			/// </summary>
			public IBoldChatSessionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate used when Java calls chatSessionClosed on a managed implementation of the
			/// listener interface.
			/// </summary>
			static Delegate cb_chatSessionClosed;
			/// <summary>
			/// Connector that the interface's Register attribute names for chatSessionClosed,
			/// looked up in this invoker type.
			/// </summary>
			static Delegate GetChatSessionClosedHandler ()
			{
				if (cb_chatSessionClosed == null)
					cb_chatSessionClosed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ChatSessionClosed);
				return cb_chatSessionClosed;
			}

			/// <summary>
			/// Finds the managed implementation behind native__this and calls its
			/// ChatSessionClosed. This is the path for listeners written in C#.
			/// </summary>
			static void n_ChatSessionClosed (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ChatSessionClosed ();
			}

			/// <summary>
			/// Method ID looked up on the first call and kept for this invoker's lifetime. The ID
			/// stays valid while the class is loaded, and the global class_ref keeps it loaded.
			/// </summary>
			IntPtr id_chatSessionClosed;
			public void ChatSessionClosed ()
			{
				if (id_chatSessionClosed == IntPtr.Zero)
					id_chatSessionClosed = JNIEnv.GetMethodID (class_ref, "chatSessionClosed", "()V");
				// Calls the Java method virtually on the wrapped object, with no arguments.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_chatSessionClosed);
			}

			/// <summary>
			/// Delegate for Java calls into chatSessionCreated on a managed listener.
			/// </summary>
			static Delegate cb_chatSessionCreated;
			static Delegate GetChatSessionCreatedHandler ()
			{
				if (cb_chatSessionCreated == null)
					cb_chatSessionCreated = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ChatSessionCreated);
				return cb_chatSessionCreated;
			}

			/// <summary>
			/// Sends chatSessionCreated from Java to the managed listener behind native__this.
			/// </summary>
			static void n_ChatSessionCreated (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ChatSessionCreated ();
			}

			/// <summary>
			/// Same lazy method-ID caching as id_chatSessionClosed.
			/// </summary>
			IntPtr id_chatSessionCreated;
			public void ChatSessionCreated ()
			{
				if (id_chatSessionCreated == IntPtr.Zero)
					id_chatSessionCreated = JNIEnv.GetMethodID (class_ref, "chatSessionCreated", "()V");
				// No arguments, so no argument array is needed.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_chatSessionCreated);
			}

			/// <summary>
			/// Delegate for Java calls into chatSessionEnded on a managed listener.
			/// </summary>
			static Delegate cb_chatSessionEnded;
			static Delegate GetChatSessionEndedHandler ()
			{
				if (cb_chatSessionEnded == null)
					cb_chatSessionEnded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ChatSessionEnded);
				return cb_chatSessionEnded;
			}

			/// <summary>
			/// Sends chatSessionEnded from Java to the managed listener.
			/// </summary>
			static void n_ChatSessionEnded (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ChatSessionEnded ();
			}

			/// <summary>
			/// Cached on first use and reused by every later call.
			/// </summary>
			IntPtr id_chatSessionEnded;
			public void ChatSessionEnded ()
			{
				if (id_chatSessionEnded == IntPtr.Zero)
					id_chatSessionEnded = JNIEnv.GetMethodID (class_ref, "chatSessionEnded", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_chatSessionEnded);
			}

			/// <summary>
			/// Delegate for Java calls into chatSessionStarted on a managed listener.
			/// </summary>
			static Delegate cb_chatSessionStarted;
			static Delegate GetChatSessionStartedHandler ()
			{
				if (cb_chatSessionStarted == null)
					cb_chatSessionStarted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ChatSessionStarted);
				return cb_chatSessionStarted;
			}

			/// <summary>
			/// Sends chatSessionStarted from Java to the managed listener.
			/// </summary>
			static void n_ChatSessionStarted (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.ChatSessionStarted ();
			}

			/// <summary>
			/// Cached method ID, resolved against the concrete class in class_ref.
			/// </summary>
			IntPtr id_chatSessionStarted;
			public void ChatSessionStarted ()
			{
				if (id_chatSessionStarted == IntPtr.Zero)
					id_chatSessionStarted = JNIEnv.GetMethodID (class_ref, "chatSessionStarted", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_chatSessionStarted);
			}

			/// <summary>
			/// Delegate for Java calls into messageArrived. The delegate type PPLLL_V means three
			/// object references in and nothing back.
			/// </summary>
			static Delegate cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_;
#pragma warning disable 0169
			static Delegate GetMessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_Handler ()
			{
				if (cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ == null)
					cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_MessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_);
				return cb_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_;
			}

			/// <summary>
			/// Turns the two Java strings into .NET strings without releasing Java's references,
			/// and wraps the Date handle, before calling the managed listener. A null Java string
			/// becomes null.
			/// </summary>
			static void n_MessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.Date p2 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.MessageArrived (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for messageArrived, resolved with its full three-parameter signature.
			/// </summary>
			IntPtr id_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_;
			/// <summary>
			/// Builds two local string references, calls the Java method with a three-slot argument
			/// array, then deletes the string references. The Date is passed as its wrapper's
			/// existing handle and needs no cleanup.
			/// </summary>
			public unsafe void MessageArrived (string p0, string p1, global::Java.Util.Date p2)
			{
				if (id_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ == IntPtr.Zero)
					id_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_ = JNIEnv.GetMethodID (class_ref, "messageArrived", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				// Uses the older JValue array with JNIEnv.CallVoidMethod, because this path works
				// with a raw method ID from GetMethodID and not with the member cache.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_messageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_, __args);
				// Releases the two string local references once the call returns. The Date
				// reference belongs to its wrapper, so it is left alone.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}

			/// <summary>
			/// Delegate for Java calls into operatorTyping on a managed listener.
			/// </summary>
			static Delegate cb_operatorTyping;
			static Delegate GetOperatorTypingHandler ()
			{
				if (cb_operatorTyping == null)
					cb_operatorTyping = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OperatorTyping);
				return cb_operatorTyping;
			}

			/// <summary>
			/// Sends operatorTyping from Java to the managed listener.
			/// </summary>
			static void n_OperatorTyping (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OperatorTyping ();
			}

			IntPtr id_operatorTyping;
			/// <summary>
			/// Forwards to the Java operatorTyping of the wrapped object, using the method ID
			/// cached on first use.
			/// </summary>
			public void OperatorTyping ()
			{
				if (id_operatorTyping == IntPtr.Zero)
					id_operatorTyping = JNIEnv.GetMethodID (class_ref, "operatorTyping", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_operatorTyping);
			}

		}

		/// <summary>
		/// Carries the three messageArrived values, unchanged and in the same order, to
		/// MessageArrivedHandler subscribers. The properties are read-only.
		/// </summary>
		public class MessageArrivedEventArgs : global::System.EventArgs {

			public MessageArrivedEventArgs (string p0, string p1, global::Java.Util.Date p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			global::Java.Util.Date p2;
			public global::Java.Util.Date P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Java-visible listener whose Java class is registered under the mono name in the
		/// attribute. Java calls its methods, and each call is passed to the matching public
		/// delegate field. Unlike the invoker, this object runs managed code and looks up no method
		/// IDs.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/boldchat/sdk/BoldChatSession_BoldChatSessionListenerImplementor")]
		internal sealed class IBoldChatSessionListenerImplementor : global::Java.Lang.Object, IBoldChatSessionListener {
			
			/// <summary>
			/// Passed as sender to every handler. It is set once, at construction.
			/// </summary>
			object sender;
			
			/// <summary>
			/// StartCreateInstance creates the Java instance for the registered class with the
			/// no-argument constructor, and returns a local reference that the base constructor
			/// takes over.
			/// </summary>
			public IBoldChatSessionListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/sdk/BoldChatSession_BoldChatSessionListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Finishes the Java-side construction before sender is stored, so the object is
				// fully built before any callback can use it.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// A public field, not an event, so outside code can combine delegates on it directly.
			/// Null means nothing is subscribed to this callback.
			/// </summary>
			public global::System.EventHandler ChatSessionClosedHandler;
			public void ChatSessionClosed ()
			{
				// Copying the field into a local first means a handler removed on another thread
				// between the null check and the call cannot cause a NullReferenceException.
				global::System.EventHandler __h = ChatSessionClosedHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Subscribers for chatSessionCreated, with the same rules as the other handler fields.
			/// </summary>
			public global::System.EventHandler ChatSessionCreatedHandler;
			public void ChatSessionCreated ()
			{
				// Same copy-then-check pattern as ChatSessionClosed.
				global::System.EventHandler __h = ChatSessionCreatedHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Subscribers for chatSessionEnded.
			/// </summary>
			public global::System.EventHandler ChatSessionEndedHandler;
			public void ChatSessionEnded ()
			{
				global::System.EventHandler __h = ChatSessionEndedHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Subscribers for chatSessionStarted.
			/// </summary>
			public global::System.EventHandler ChatSessionStartedHandler;
			public void ChatSessionStarted ()
			{
				global::System.EventHandler __h = ChatSessionStartedHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			/// <summary>
			/// Subscribers for messageArrived. They receive the Java values wrapped in
			/// MessageArrivedEventArgs.
			/// </summary>
			public global::System.EventHandler<global::Com.Boldchat.Sdk.BoldChatSession.MessageArrivedEventArgs> MessageArrivedHandler;
			public void MessageArrived (string p0, string p1, global::Java.Util.Date p2)
			{
				global::System.EventHandler<global::Com.Boldchat.Sdk.BoldChatSession.MessageArrivedEventArgs> __h = MessageArrivedHandler;
				// Each call builds a new args object, so subscribers to one message never share
				// state with another message.
				if (__h != null)
					__h (sender, new global::Com.Boldchat.Sdk.BoldChatSession.MessageArrivedEventArgs (p0, p1, p2));
			}

			/// <summary>
			/// Subscribers for operatorTyping.
			/// </summary>
			public global::System.EventHandler OperatorTypingHandler;
			public void OperatorTyping ()
			{
				global::System.EventHandler __h = OperatorTypingHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}
			/// <summary>
			/// True only when all six handler fields are null. One remaining subscriber on any
			/// callback keeps the implementor in use.
			/// </summary>
			internal static bool __IsEmpty (IBoldChatSessionListenerImplementor value)
			{
				return (value.ChatSessionClosedHandler == null && value.ChatSessionCreatedHandler == null && value.ChatSessionEndedHandler == null && value.ChatSessionStartedHandler == null && value.MessageArrivedHandler == null && value.OperatorTypingHandler == null);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']"
		[global::Android.Runtime.Register ("com/boldchat/sdk/BoldChatSession$Builder", DoNotGenerateAcw=true)]
		public class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Member cache for the nested Java class BoldChatSession$Builder, shared by the
			/// constructors and setters below.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatSession$Builder", typeof (Builder));

			/// <summary>
			/// Raw Builder class handle, taken from the member cache.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Same threshold rule as the outer class: an instance whose exact type is Builder gets
			/// virtual calls, and a managed subclass gets non-virtual ones.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java builder, for example one that a chained setter returns when
			/// no managed peer exists for it yet.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/constructor[@name='BoldChatSession.Builder' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatView']]"
			[Register (".ctor", "(Lcom/boldchat/sdk/BoldChatView;)V", "")]
			public unsafe Builder (global::Com.Boldchat.Sdk.BoldChatView p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Constructor signature for a builder made from a BoldChatView.
				const string __id = "(Lcom/boldchat/sdk/BoldChatView;)V";

				// The base constructor was given a zero handle, so a handle that is non-zero here
				// means a Java instance already exists and is attached. In that case no second
				// Java object is created.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null view reaches the Java constructor as null.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					// Passing the runtime type lets a managed subclass of Builder be created as
					// its own Java class, not as a plain builder.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					// Takes over the new local reference as this wrapper's handle. It must happen
					// before FinishCreateInstance, which uses this.
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					// Completes construction with the same arguments.
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/constructor[@name='BoldChatSession.Builder' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='java.lang.String']]"
			[Register (".ctor", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
			public unsafe Builder (global::Android.Content.Context p0, string p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Constructor signature for a builder made from a Context and a string.
				const string __id = "(Landroid/content/Context;Ljava/lang/String;)V";

				if (Handle != IntPtr.Zero)
					return;

				// The string is converted before the try block so that finally can always delete
				// it. A null string gives a zero handle.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (native_p1);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Frees the temporary Java string whether construction succeeded or threw.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/constructor[@name='BoldChatSession.Builder' and count(parameter)=2 and parameter[1][@type='com.boldchat.sdk.BoldChatView'] and parameter[2][@type='java.lang.String']]"
			[Register (".ctor", "(Lcom/boldchat/sdk/BoldChatView;Ljava/lang/String;)V", "")]
			public unsafe Builder (global::Com.Boldchat.Sdk.BoldChatView p0, string p1)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Constructor signature for a builder made from a BoldChatView and a string.
				const string __id = "(Lcom/boldchat/sdk/BoldChatView;Ljava/lang/String;)V";

				if (Handle != IntPtr.Zero)
					return;

				// Converted up front so the matching DeleteLocalRef in finally always has a value
				// to free.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (native_p1);
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Frees the temporary string after the Java constructor has run or thrown.
					JNIEnv.DeleteLocalRef (native_p1);
				}
			}

			/// <summary>
			/// Delegate for Java calls into build when a managed subclass overrides Build. Its type
			/// PP_L returns one object reference.
			/// </summary>
			static Delegate cb_build;
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Returns a fresh local reference to the session the managed Build produced. It
			/// belongs to the Java caller, and JNI frees it when the native call returns.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='build' and count(parameter)=0]"
			[global::Android.Runtime.Register ("build", "()Lcom/boldchat/sdk/BoldChatSession;", "GetBuildHandler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession Build ()
			{
				// ()Lcom/boldchat/sdk/BoldChatSession; means no parameters and a session object as
				// the result.
				const string __id = "build.()Lcom/boldchat/sdk/BoldChatSession;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef gives the returned reference to GetObject. GetObject reuses
					// an existing managed peer for that Java object, or wraps it with the
					// protected BoldChatSession constructor, and a Java null gives null.
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into the builder's setChatFormListener, which returns the
			/// builder (PPL_L).
			/// </summary>
			static Delegate cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_;
			static Delegate GetSetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_Handler ()
			{
				if (cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ == null)
					cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_);
				return cb_setChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_;
			}

			/// <summary>
			/// Wraps the listener, calls the managed setter and returns its builder to Java as a
			/// new local reference.
			/// </summary>
			static IntPtr n_SetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetChatFormListener (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setChatFormListener' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatSession.ChatFormListener']]"
			[global::Android.Runtime.Register ("setChatFormListener", "(Lcom/boldchat/sdk/BoldChatSession$ChatFormListener;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetChatFormListener_Lcom_boldchat_sdk_BoldChatSession_ChatFormListener_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetChatFormListener (global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener p0)
			{
				// Unlike the session's setter, this one returns a Builder, which is what allows
				// calls to be chained.
				const string __id = "setChatFormListener.(Lcom/boldchat/sdk/BoldChatSession$ChatFormListener;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					// If Java returns the same builder object, GetObject maps it back to this
					// managed instance, so a chain of calls keeps working on one builder.
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into setCustomUrl.
			/// </summary>
			static Delegate cb_setCustomUrl_Ljava_lang_String_;
			static Delegate GetSetCustomUrl_Ljava_lang_String_Handler ()
			{
				if (cb_setCustomUrl_Ljava_lang_String_ == null)
					cb_setCustomUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetCustomUrl_Ljava_lang_String_);
				return cb_setCustomUrl_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string without releasing it, then returns the resulting builder to
			/// Java.
			/// </summary>
			static IntPtr n_SetCustomUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetCustomUrl (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setCustomUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setCustomUrl", "(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetCustomUrl_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetCustomUrl (string p0)
			{
				const string __id = "setCustomUrl.(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				// Local string reference, released in finally. A null URL is sent as a Java null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the URL string even when the Java setter throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Delegate for Java calls into setExtraData.
			/// </summary>
			static Delegate cb_setExtraData_Ljava_util_Map_;
			static Delegate GetSetExtraData_Ljava_util_Map_Handler ()
			{
				if (cb_setExtraData_Ljava_util_Map_ == null)
					cb_setExtraData_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetExtraData_Ljava_util_Map_);
				return cb_setExtraData_Ljava_util_Map_;
			}

			/// <summary>
			/// The incoming map comes from Java and this call does not own it, which is why
			/// DoNotTransfer is used.
			/// </summary>
			static IntPtr n_SetExtraData_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// Wraps the Java Map as a dictionary with string keys and Java object values,
				// without taking its reference.
				global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetExtraData (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setExtraData' and count(parameter)=1 and parameter[1][@type='java.util.Map&lt;java.lang.String, java.lang.Object&gt;']]"
			[global::Android.Runtime.Register ("setExtraData", "(Ljava/util/Map;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetExtraData_Ljava_util_Map_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetExtraData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0)
			{
				const string __id = "setExtraData.(Ljava/util/Map;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				// Converts the dictionary into a local reference to a java.util.Map with string
				// keys and Java object values. The reference is freed in finally.
				IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the map reference after the call, whatever the outcome.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Delegate for Java calls into setHideKeyboardOnSend. Its type PPZ_L takes a boolean
			/// and returns a reference.
			/// </summary>
			static Delegate cb_setHideKeyboardOnSend_Z;
			static Delegate GetSetHideKeyboardOnSend_ZHandler ()
			{
				if (cb_setHideKeyboardOnSend_Z == null)
					cb_setHideKeyboardOnSend_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetHideKeyboardOnSend_Z);
				return cb_setHideKeyboardOnSend_Z;
			}

			/// <summary>
			/// The boolean arrives already converted. The builder the managed setter returns goes
			/// back to Java as a new local reference.
			/// </summary>
			static IntPtr n_SetHideKeyboardOnSend_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetHideKeyboardOnSend (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setHideKeyboardOnSend' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setHideKeyboardOnSend", "(Z)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetHideKeyboardOnSend_ZHandler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetHideKeyboardOnSend (bool p0)
			{
				const string __id = "setHideKeyboardOnSend.(Z)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Stored as a JNI boolean value, so there is no reference to clean up.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into the builder's setListener.
			/// </summary>
			static Delegate cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_;
			static Delegate GetSetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_Handler ()
			{
				if (cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ == null)
					cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_);
				return cb_setListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_;
			}

			/// <summary>
			/// Wraps the session listener and returns the resulting builder to Java.
			/// </summary>
			static IntPtr n_SetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetListener (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setListener' and count(parameter)=1 and parameter[1][@type='com.boldchat.sdk.BoldChatSession.BoldChatSessionListener']]"
			[global::Android.Runtime.Register ("setListener", "(Lcom/boldchat/sdk/BoldChatSession$BoldChatSessionListener;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetListener_Lcom_boldchat_sdk_BoldChatSession_BoldChatSessionListener_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetListener (global::Com.Boldchat.Sdk.BoldChatSession.IBoldChatSessionListener p0)
			{
				const string __id = "setListener.(Lcom/boldchat/sdk/BoldChatSession$BoldChatSessionListener;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null listener is sent as a Java null. Whether that clears an earlier value
					// is decided on the Java side.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into setSharedPreferences.
			/// </summary>
			static Delegate cb_setSharedPreferences_Landroid_content_SharedPreferences_;
			static Delegate GetSetSharedPreferences_Landroid_content_SharedPreferences_Handler ()
			{
				if (cb_setSharedPreferences_Landroid_content_SharedPreferences_ == null)
					cb_setSharedPreferences_Landroid_content_SharedPreferences_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetSharedPreferences_Landroid_content_SharedPreferences_);
				return cb_setSharedPreferences_Landroid_content_SharedPreferences_;
			}

			/// <summary>
			/// ISharedPreferences is an interface, so a Java preferences object with no managed
			/// peer is wrapped by its invoker before the managed setter runs.
			/// </summary>
			static IntPtr n_SetSharedPreferences_Landroid_content_SharedPreferences_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Content.ISharedPreferences p0 = global::Java.Lang.Object.GetObject<global::Android.Content.ISharedPreferences> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSharedPreferences (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setSharedPreferences' and count(parameter)=1 and parameter[1][@type='android.content.SharedPreferences']]"
			[global::Android.Runtime.Register ("setSharedPreferences", "(Landroid/content/SharedPreferences;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetSharedPreferences_Landroid_content_SharedPreferences_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetSharedPreferences (global::Android.Content.ISharedPreferences p0)
			{
				const string __id = "setSharedPreferences.(Landroid/content/SharedPreferences;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Sends the handle of the preferences wrapper, or zero for null.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into setSkipPreChat.
			/// </summary>
			static Delegate cb_setSkipPreChat_Z;
			static Delegate GetSetSkipPreChat_ZHandler ()
			{
				if (cb_setSkipPreChat_Z == null)
					cb_setSkipPreChat_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_L) n_SetSkipPreChat_Z);
				return cb_setSkipPreChat_Z;
			}

			/// <summary>
			/// Passes the boolean through and returns the resulting builder to Java.
			/// </summary>
			static IntPtr n_SetSkipPreChat_Z (IntPtr jnienv, IntPtr native__this, bool p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.SetSkipPreChat (p0));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setSkipPreChat' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setSkipPreChat", "(Z)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetSkipPreChat_ZHandler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetSkipPreChat (bool p0)
			{
				const string __id = "setSkipPreChat.(Z)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Boolean argument with nothing to release afterwards.
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into setTimeFormat.
			/// </summary>
			static Delegate cb_setTimeFormat_Ljava_text_DateFormat_;
			static Delegate GetSetTimeFormat_Ljava_text_DateFormat_Handler ()
			{
				if (cb_setTimeFormat_Ljava_text_DateFormat_ == null)
					cb_setTimeFormat_Ljava_text_DateFormat_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetTimeFormat_Ljava_text_DateFormat_);
				return cb_setTimeFormat_Ljava_text_DateFormat_;
			}

			/// <summary>
			/// Wraps the DateFormat handle and returns the resulting builder to Java.
			/// </summary>
			static IntPtr n_SetTimeFormat_Ljava_text_DateFormat_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Text.DateFormat p0 = global::Java.Lang.Object.GetObject<global::Java.Text.DateFormat> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetTimeFormat (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setTimeFormat' and count(parameter)=1 and parameter[1][@type='java.text.DateFormat']]"
			[global::Android.Runtime.Register ("setTimeFormat", "(Ljava/text/DateFormat;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetTimeFormat_Ljava_text_DateFormat_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetTimeFormat (global::Java.Text.DateFormat p0)
			{
				const string __id = "setTimeFormat.(Ljava/text/DateFormat;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The DateFormat is a Java object, so its own handle is sent and no conversion
					// or cleanup is done.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate for Java calls into setValidatedChat.
			/// </summary>
			static Delegate cb_setValidatedChat_Ljava_lang_String_;
			static Delegate GetSetValidatedChat_Ljava_lang_String_Handler ()
			{
				if (cb_setValidatedChat_Ljava_lang_String_ == null)
					cb_setValidatedChat_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetValidatedChat_Ljava_lang_String_);
				return cb_setValidatedChat_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the Java string without releasing it, then returns the resulting builder to
			/// Java.
			/// </summary>
			static IntPtr n_SetValidatedChat_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetValidatedChat (p0));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setValidatedChat' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setValidatedChat", "(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetValidatedChat_Ljava_lang_String_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetValidatedChat (string p0)
			{
				const string __id = "setValidatedChat.(Ljava/lang/String;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				// Temporary Java string, released in finally. A null becomes a Java null.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the string whether or not the Java setter threw.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Delegate for Java calls into setViewContainers. Its type PPLLL_L takes three
			/// references and returns one.
			/// </summary>
			static Delegate cb_setViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_;
			static Delegate GetSetViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Handler ()
			{
				if (cb_setViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_ == null)
					cb_setViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_SetViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_);
				return cb_setViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_;
			}

			/// <summary>
			/// Wraps the three ViewGroup handles in order and passes them to the managed setter.
			/// </summary>
			static IntPtr n_SetViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.ViewGroup p0 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.ViewGroup p1 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p1, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.ViewGroup p2 = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_p2, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetViewContainers (p0, p1, p2));
				return __ret;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession.Builder']/method[@name='setViewContainers' and count(parameter)=3 and parameter[1][@type='android.view.ViewGroup'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='android.view.ViewGroup']]"
			[global::Android.Runtime.Register ("setViewContainers", "(Landroid/view/ViewGroup;Landroid/view/ViewGroup;Landroid/view/ViewGroup;)Lcom/boldchat/sdk/BoldChatSession$Builder;", "GetSetViewContainers_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Landroid_view_ViewGroup_Handler")]
			public unsafe virtual global::Com.Boldchat.Sdk.BoldChatSession.Builder SetViewContainers (global::Android.Views.ViewGroup p0, global::Android.Views.ViewGroup p1, global::Android.Views.ViewGroup p2)
			{
				// Three ViewGroup parameters in a fixed order. The argument array below must keep
				// the same order, because swapping two entries would swap the containers Java
				// receives.
				const string __id = "setViewContainers.(Landroid/view/ViewGroup;Landroid/view/ViewGroup;Landroid/view/ViewGroup;)Lcom/boldchat/sdk/BoldChatSession$Builder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					// Each container may be null on its own; a null one is sent as a zero handle.
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

		}

		/// <summary>
		/// Managed proxy for a Java object that implements ChatFormListener. It works the same way
		/// as IBoldChatSessionListenerInvoker, but has a single method that returns a boolean.
		/// </summary>
		[Register ("com/boldchat/sdk/BoldChatSession$ChatFormListener", DoNotGenerateAcw=true)]
		internal class IChatFormListenerInvoker : global::Java.Lang.Object, global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener {

			/// <summary>
			/// Member cache for the ChatFormListener interface type.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/boldchat/sdk/BoldChatSession$ChatFormListener", typeof (IChatFormListenerInvoker));

			/// <summary>
			/// Interface class handle, used only by Validate for the instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The wrapped object's concrete class, against which onFormShow is resolved.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global class reference owned by this invoker. It is created in the constructor and
			/// deleted in Dispose, and it hides the outer class_ref inside this type.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the existing managed peer for handle, or creates an invoker for it.
			/// </summary>
			public static global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects an object that does not implement ChatFormListener, before the base
			/// constructor adopts its handle.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.boldchat.sdk.BoldChatSession.ChatFormListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference once and zeroes it, then lets the base class
			/// release the object reference.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the object's class to a global reference so that class_ref outlives the
			/// current native frame.
			/// </summary>
			public IChatFormListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate for Java calls into onFormShow on a managed listener. Its type PPL_Z takes
			/// one reference and returns a boolean.
			/// </summary>
			static Delegate cb_onFormShow_Lcom_boldchat_visitor_api_Form_;
			static Delegate GetOnFormShow_Lcom_boldchat_visitor_api_Form_Handler ()
			{
				if (cb_onFormShow_Lcom_boldchat_visitor_api_Form_ == null)
					cb_onFormShow_Lcom_boldchat_visitor_api_Form_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnFormShow_Lcom_boldchat_visitor_api_Form_);
				return cb_onFormShow_Lcom_boldchat_visitor_api_Form_;
			}

			/// <summary>
			/// Wraps the Form handle and returns the managed listener's boolean to Java.
			/// </summary>
			static bool n_OnFormShow_Lcom_boldchat_visitor_api_Form_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener __this = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Sdk.BoldChatSession.IChatFormListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Boldchat.Visitor.Api.Form p0 = global::Java.Lang.Object.GetObject<global::Com.Boldchat.Visitor.Api.Form> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnFormShow (p0);
				return __ret;
			}

			/// <summary>
			/// Method ID resolved once, on the first OnFormShow call.
			/// </summary>
			IntPtr id_onFormShow_Lcom_boldchat_visitor_api_Form_;
			/// <summary>
			/// Calls the Java onFormShow of the wrapped object and returns its boolean unchanged.
			/// </summary>
			public unsafe bool OnFormShow (global::Com.Boldchat.Visitor.Api.Form p0)
			{
				if (id_onFormShow_Lcom_boldchat_visitor_api_Form_ == IntPtr.Zero)
					id_onFormShow_Lcom_boldchat_visitor_api_Form_ = JNIEnv.GetMethodID (class_ref, "onFormShow", "(Lcom/boldchat/visitor/api/Form;)Z");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The boolean call matches the Z at the end of the signature.
				bool __ret = JNIEnv.CallBooleanMethod  (((global::Java.Lang.Object) this).Handle, id_onFormShow_Lcom_boldchat_visitor_api_Form_, __args);
				return __ret;
			}

		}

		/// <summary>
		/// Handled can be written so that a subscriber can change the answer returned to Java. The
		/// implementor always starts it at true.
		/// </summary>
		public class ChatFormEventArgs : global::System.EventArgs {

			public ChatFormEventArgs (bool handled, global::Com.Boldchat.Visitor.Api.Form p0)
			{
				this.handled = handled;
				this.p0 = p0;
			}

			bool handled;
			/// <summary>
			/// Read by IChatFormListenerImplementor after every subscriber has run, and that value
			/// becomes the result of onFormShow.
			/// </summary>
			public bool Handled {
				get { return handled; }
				set { handled = value; }
			}

			/// <summary>
			/// The Java form being shown, passed through as it was received.
			/// </summary>
			global::Com.Boldchat.Visitor.Api.Form p0;
			public global::Com.Boldchat.Visitor.Api.Form P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Java-visible chat-form listener created by the ChatForm event. Java calls its
		/// onFormShow, which runs the multicast Handler.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/boldchat/sdk/BoldChatSession_ChatFormListenerImplementor")]
		internal sealed class IChatFormListenerImplementor : global::Java.Lang.Object, IChatFormListener {
			
			/// <summary>
			/// The session that created this implementor. Every handler receives it as sender.
			/// </summary>
			object sender;
			
			/// <summary>
			/// Creates the Java instance of the registered mono class with its no-argument
			/// constructor, then stores sender.
			/// </summary>
			public IChatFormListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/boldchat/sdk/BoldChatSession_ChatFormListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
			/// <summary>
			/// Multicast delegate built up by the ChatForm add and remove accessors. Null means no
			/// subscribers.
			/// </summary>
			public EventHandler<ChatFormEventArgs> Handler;
			/// <summary>
			/// With no subscribers it returns false. Otherwise all subscribers share one args
			/// object that starts at true, and whatever Handled holds after the last one runs is
			/// returned. For example, if the first handler sets it false and the second does
			/// nothing, the result is false; if the second then sets it true, the result is true.
			/// </summary>
			public bool OnFormShow (global::Com.Boldchat.Visitor.Api.Form p0)
			{
				// Copied into a local so that a concurrent remove cannot null it between the check
				// and the call.
				var __h = Handler;
				if (__h == null)
					return false;

				var __e = new ChatFormEventArgs (handled: true, p0);
				__h (sender, __e);
				return __e.Handled;
			}
			/// <summary>
			/// True when Handler is null. The ChatForm remove accessor then clears the Java
			/// listener.
			/// </summary>
			internal static bool __IsEmpty (IChatFormListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/interface[@name='BoldChatSession.BoldChatSessionListener']"
		[Register ("com/boldchat/sdk/BoldChatSession$BoldChatSessionListener", "", "Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker")]
		public interface IBoldChatSessionListener : IJavaObject, IJavaPeerable {

			/// <summary>
			/// Each Register attribute gives the Java method name, its signature, and the connector
			/// in IBoldChatSessionListenerInvoker that the runtime uses to route Java calls to a
			/// managed implementation.
			/// </summary>
			[Register ("chatSessionClosed", "()V", "GetChatSessionClosedHandler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void ChatSessionClosed ();

			[Register ("chatSessionCreated", "()V", "GetChatSessionCreatedHandler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void ChatSessionCreated ();

			[Register ("chatSessionEnded", "()V", "GetChatSessionEndedHandler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void ChatSessionEnded ();

			[Register ("chatSessionStarted", "()V", "GetChatSessionStartedHandler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void ChatSessionStarted ();

			/// <summary>
			/// Two strings and a Date, passed in this order to both the managed implementation and
			/// the implementor's MessageArrivedEventArgs.
			/// </summary>
			[Register ("messageArrived", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;)V", "GetMessageArrived_Ljava_lang_String_Ljava_lang_String_Ljava_util_Date_Handler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void MessageArrived (string p0, string p1, global::Java.Util.Date p2);

			/// <summary>
			/// A callback with no arguments, routed through GetOperatorTypingHandler in the
			/// invoker.
			/// </summary>
			[Register ("operatorTyping", "()V", "GetOperatorTypingHandler:Com.Boldchat.Sdk.BoldChatSession/IBoldChatSessionListenerInvoker, BoldChatBindingAndroid")]
			void OperatorTyping ();
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.boldchat.sdk']/class[@name='BoldChatSession']/interface[@name='BoldChatSession.ChatFormListener']"
		[Register ("com/boldchat/sdk/BoldChatSession$ChatFormListener", "", "Com.Boldchat.Sdk.BoldChatSession/IChatFormListenerInvoker")]
		public interface IChatFormListener : IJavaObject, IJavaPeerable {

			/// <summary>
			/// The only method of the chat-form listener. Its boolean result is what
			/// IChatFormListenerImplementor computes from Handled.
			/// </summary>
			[Register ("onFormShow", "(Lcom/boldchat/visitor/api/Form;)Z", "GetOnFormShow_Lcom_boldchat_visitor_api_Form_Handler:Com.Boldchat.Sdk.BoldChatSession/IChatFormListenerInvoker, BoldChatBindingAndroid")]
			bool OnFormShow (global::Com.Boldchat.Visitor.Api.Form p0);
		}
	}
}
