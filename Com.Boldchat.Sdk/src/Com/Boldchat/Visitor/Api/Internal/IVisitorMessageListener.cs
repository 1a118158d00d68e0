/*
 * Binds a Java listener interface with fifteen callbacks, all of which a C# implementation must
 * provide. AddMessage, UpdateActiveAssist, UpdateChat and UpdateTyper take a long followed by a
 * JSONObject. ChatClosed, OnClose, OnError, OnOpen, OnReconnecting, Redirect and Reset take a
 * VisitorMessageProcessor as their last argument. IJavaObject requires implementations to have a
 * Java peer, usually by deriving from Java.Lang.Object.
 */
using Android.Runtime;
using Com.Boldchat.Visitor.Api.Internal;
using Com.Boldchat.Visitor.Api.Json;
using Java.Lang;

namespace Com.Boldchat.Visitor.Api.Internal
{
    /// <summary>
    /// The third Register argument names the invoker type that wraps a Java-side implementation for
    /// C# callers. Each method's Register entry names a handler on that same type, so the two must
    /// stay in step.
    /// </summary>
    [Register("com/boldchat/visitor/api/internal/VisitorMessageListener", "", "Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker")]
    public interface IVisitorMessageListener : IJavaObject
    {
        /// <summary>
        /// J in the JNI signature is a Java long, so p0 arrives as a 64-bit C# long. The JSONObject
        /// is the type from the Api.Json namespace imported above, as the signature's class path
        /// shows, and not Android's org.json type.
        /// </summary>
        [Register("addMessage", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "GetAddMessage_JLcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void AddMessage(long p0, JSONObject p1);

        /// <summary>
        /// Takes only a java.lang.String, the only callback in this interface whose sole argument
        /// is a string.
        /// </summary>
        [Register("autoMessage", "(Ljava/lang/String;)V", "GetAutoMessage_Ljava_lang_String_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void AutoMessage(string p0);

        /// <summary>
        /// Takes a JSONObject without the leading long that AddMessage, UpdateActiveAssist,
        /// UpdateChat and UpdateTyper carry.
        /// </summary>
        [Register("beginActiveAssist", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetBeginActiveAssist_Lcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void BeginActiveAssist(JSONObject p0);

        [Register("chatClosed", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetChatClosed_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void ChatClosed(VisitorMessageProcessor p0);

        /// <summary>
        /// The only callback with no arguments: the ()V signature means Java passes nothing and
        /// expects nothing back.
        /// </summary>
        [Register("heartbeat", "()V", "GetHeartbeatHandler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void Heartbeat();

        /// <summary>
        /// Per the signature, p0 is an int (I), p1 a string and p2 a boolean (Z), followed by the
        /// VisitorMessageProcessor. The C# parameter order must match that order exactly.
        /// </summary>
        [Register("onClose", "(ILjava/lang/String;ZLcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetOnClose_ILjava_lang_String_ZLcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void OnClose(int p0, string p1, bool p2, VisitorMessageProcessor p3);

        /// <summary>
        /// Exception here resolves to Java.Lang.Exception through the Java.Lang import, not
        /// System.Exception, so handlers receive a wrapper around a Java throwable.
        /// </summary>
        [Register("onError", "(Ljava/lang/Exception;Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetOnError_Ljava_lang_Exception_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void OnError(Exception p0, VisitorMessageProcessor p1);

        /// <summary>
        /// OnOpen, OnReconnecting, Reset and ChatClosed share the same single
        /// VisitorMessageProcessor argument, so only the Java method name in each Register entry
        /// tells them apart.
        /// </summary>
        [Register("onOpen", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetOnOpen_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void OnOpen(VisitorMessageProcessor p0);

        [Register("onReconnecting", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetOnReconnecting_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void OnReconnecting(VisitorMessageProcessor p0);

        /// <summary>
        /// Pairs a java.lang.String with the VisitorMessageProcessor, in that order.
        /// </summary>
        [Register("redirect", "(Ljava/lang/String;Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetRedirect_Ljava_lang_String_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void Redirect(string p0, VisitorMessageProcessor p1);

        [Register("reset", "(Lcom/boldchat/visitor/api/internal/VisitorMessageProcessor;)V", "GetReset_Lcom_boldchat_visitor_api_internal_VisitorMessageProcessor_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void Reset(VisitorMessageProcessor p0);

        /// <summary>
        /// Shares AddMessage's (long, JSONObject) shape, as do UpdateChat and UpdateTyper below.
        /// </summary>
        [Register("updateActiveAssist", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdateActiveAssist_JLcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void UpdateActiveAssist(long p0, JSONObject p1);

        /// <summary>
        /// Like BeginActiveAssist, takes only a JSONObject.
        /// </summary>
        [Register("updateBusy", "(Lcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdateBusy_Lcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void UpdateBusy(JSONObject p0);

        [Register("updateChat", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdateChat_JLcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void UpdateChat(long p0, JSONObject p1);

        [Register("updateTyper", "(JLcom/boldchat/visitor/api/json/JSONObject;)V", "GetUpdateTyper_JLcom_boldchat_visitor_api_json_JSONObject_Handler:Com.Boldchat.Visitor.Api.Internal.IVisitorMessageListenerInvoker, Com.Boldchat.Sdk")]
        void UpdateTyper(long p0, JSONObject p1);
    }
}
