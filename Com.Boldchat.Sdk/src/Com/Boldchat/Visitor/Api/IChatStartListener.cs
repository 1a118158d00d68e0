/*
 * Declares the C# side of a Java callback interface for chat start results. The Java side can
 * report success, a failure as an int and a message string, or unavailability with a reason and a
 * form. Each Register attribute ties a method to its Java name and JNI signature.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api
{
    [Register("com/boldchat/visitor/api/ChatStartListener", "", "Com.Boldchat.Visitor.Api.IChatStartListenerInvoker")]
    public interface IChatStartListener : IJavaObject
    {
        /// <summary>
        /// JNI signature (ILjava/lang/String;)V means an int, then a Java String, returning void.
        /// </summary>
        [Register("onChatStartFailed", "(ILjava/lang/String;)V", "GetOnChatStartFailed_ILjava_lang_String_Handler:Com.Boldchat.Visitor.Api.IChatStartListenerInvoker, BoldChatBindingAndroid")]
        void OnChatStartFailed(int p0, string p1);

        [Register("onChatStarted", "()V", "GetOnChatStartedHandler:Com.Boldchat.Visitor.Api.IChatStartListenerInvoker, BoldChatBindingAndroid")]
        void OnChatStarted();

        [Register("onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableReason;Lcom/boldchat/visitor/api/UnavailableForm;)V", "GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableReason_Lcom_boldchat_visitor_api_UnavailableForm_Handler:Com.Boldchat.Visitor.Api.IChatStartListenerInvoker, BoldChatBindingAndroid")]
        void OnChatUnavailable(UnavailableReason startP0, UnavailableForm startP1);
    }
}
