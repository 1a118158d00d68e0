/*
 * Binds the Java callback for chat creation. It reports failure as an int and a message, success
 * as a PreChat and Chat pair, or unavailability with a Chat, a reason, a form and a string map.
 * The System.Collections.Generic import serves the dictionary parameter of that last callback.
 */
using System.Collections.Generic;

namespace Com.Boldchat.Visitor.Api
{
    /// <summary>
    /// Implementations must also be IJavaObject instances so that Java code can hold a reference to
    /// them and call back into C#.
    /// </summary>
    [Android.Runtime.Register("com/boldchat/visitor/api/CreateChatListener", "", "Com.Boldchat.Visitor.Api.ICreateChatListenerInvoker")]
    public interface ICreateChatListener : Android.Runtime.IJavaObject
    {
        [Android.Runtime.Register("onChatCreateFailed", "(ILjava/lang/String;)V", "GetOnChatCreateFailed_ILjava_lang_String_Handler:Com.Boldchat.Visitor.Api.ICreateChatListenerInvoker, BoldChatBindingAndroid")]
        void OnChatCreateFailed(int p0, string p1);

        [Android.Runtime.Register("onChatCreated", "(Lcom/boldchat/visitor/api/PreChat;Lcom/boldchat/visitor/api/Chat;)V", "GetOnChatCreated_Lcom_boldchat_visitor_api_PreChat_Lcom_boldchat_visitor_api_Chat_Handler:Com.Boldchat.Visitor.Api.ICreateChatListenerInvoker, BoldChatBindingAndroid")]
        void OnChatCreated(PreChat p0, Chat p1);

        /// <summary>
        /// The JNI signature takes a java.util.Map as its fourth argument, which this binding
        /// exposes as IDictionary&lt;string, string&gt;, so keys and values arrive as strings.
        /// </summary>
        [Android.Runtime.Register("onChatUnavailable", "(Lcom/boldchat/visitor/api/Chat;Lcom/boldchat/visitor/api/UnavailableReason;Lcom/boldchat/visitor/api/UnavailableForm;Ljava/util/Map;)V", "GetOnChatUnavailable_Lcom_boldchat_visitor_api_Chat_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_Ljava_util_Map_Handler:Com.Boldchat.Visitor.Api.ICreateChatListenerInvoker, BoldChatBindingAndroid")]
        void OnChatUnavailable(Chat createP0, UnavailableReason p1, UnavailableForm p2, IDictionary<string, string> p3);
    }
}
