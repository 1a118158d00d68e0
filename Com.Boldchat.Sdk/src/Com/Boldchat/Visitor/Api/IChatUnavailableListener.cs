/*
 * Binds a Java callback with two outcomes: an UnavailableForm passed to OnChatUnavailable, or a
 * failure reported as an int code and a message string.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api
{
    [Register("com/boldchat/visitor/api/ChatUnavailableListener", "", "Com.Boldchat.Visitor.Api.IChatUnavailableListenerInvoker")]
    public interface IChatUnavailableListener : IJavaObject
    {
        /// <summary>
        /// Unlike IChatStartListener.OnChatUnavailable, this variant receives only the form and no
        /// UnavailableReason.
        /// </summary>
        [Register("onChatUnavailable", "(Lcom/boldchat/visitor/api/UnavailableForm;)V", "GetOnChatUnavailable_Lcom_boldchat_visitor_api_UnavailableForm_Handler:Com.Boldchat.Visitor.Api.IChatUnavailableListenerInvoker, BoldChatBindingAndroid")]
        void OnChatUnavailable(UnavailableForm unavailableP0);

        [Register("onChatUnavailableFailed", "(ILjava/lang/String;)V", "GetOnChatUnavailableFailed_ILjava_lang_String_Handler:Com.Boldchat.Visitor.Api.IChatUnavailableListenerInvoker, BoldChatBindingAndroid")]
        void OnChatUnavailableFailed(int p0, string p1);
    }
}
