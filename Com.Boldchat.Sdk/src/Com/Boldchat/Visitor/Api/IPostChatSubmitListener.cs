/*
 * Binds a Java listener interface so C# code can implement its two callbacks: one receives a Form
 * and a string, and the other receives only a Form.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api
{
    [Register("com/boldchat/visitor/api/PostChatSubmitListener", "", "Com.Boldchat.Visitor.Api.IPostChatSubmitListenerInvoker")]
    public interface IPostChatSubmitListener : IJavaObject
    {
        /// <summary>
        /// The JNI signature (Form, String) with a V (void) return must match the Java method
        /// exactly. The third Register argument names the handler on the invoker type that routes
        /// Java calls to a managed implementation.
        /// </summary>
        [Register("onPostChatSubmitFailed", "(Lcom/boldchat/visitor/api/Form;Ljava/lang/String;)V", "GetOnPostChatSubmitFailed_Lcom_boldchat_visitor_api_Form_Ljava_lang_String_Handler:Com.Boldchat.Visitor.Api.IPostChatSubmitListenerInvoker, Com.Boldchat.Sdk")]
        void OnPostChatSubmitFailed(Form p0, string p1);

        [Register("onPostChatSubmitted", "(Lcom/boldchat/visitor/api/Form;)V", "GetOnPostChatSubmitted_Lcom_boldchat_visitor_api_Form_Handler:Com.Boldchat.Visitor.Api.IPostChatSubmitListenerInvoker, Com.Boldchat.Sdk")]
        void OnPostChatSubmitted(Form p0);
    }
}
