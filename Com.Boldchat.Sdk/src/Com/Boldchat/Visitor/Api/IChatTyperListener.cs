/*
 * Binds a one-method Java callback that hands a Typer object to C#, with the interface's Register
 * attribute naming the Java interface and its invoker type.
 */
using Android.Runtime;

namespace Com.Boldchat.Visitor.Api
{
    [Register("com/boldchat/visitor/api/ChatTyperListener", "", "Com.Boldchat.Visitor.Api.IChatTyperListenerInvoker")]
    public interface IChatTyperListener : IJavaObject
    {
        [Register("onTyperUpdated", "(Lcom/boldchat/visitor/api/Typer;)V", "GetOnTyperUpdated_Lcom_boldchat_visitor_api_Typer_Handler:Com.Boldchat.Visitor.Api.IChatTyperListenerInvoker, BoldChatBindingAndroid")]
        void OnTyperUpdated(Typer p0);
    }
}
