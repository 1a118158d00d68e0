/*
 * Binds a Java callback invoked with a FormField argument, naming Android.Runtime types in full
 * instead of importing them.
 */
namespace Com.Boldchat.Visitor.Api
{
    [Android.Runtime.Register("com/boldchat/visitor/api/FormFieldChangeListener", "", "Com.Boldchat.Visitor.Api.IFormFieldChangeListenerInvoker")]
    public interface IFormFieldChangeListener : Android.Runtime.IJavaObject
    {
        /// <summary>
        /// JNI signature takes one FormField object and returns void.
        /// </summary>
        [Android.Runtime.Register("onFormFieldChange", "(Lcom/boldchat/visitor/api/FormField;)V", "GetOnFormFieldChange_Lcom_boldchat_visitor_api_FormField_Handler:Com.Boldchat.Visitor.Api.IFormFieldChangeListenerInvoker, BoldChatBindingAndroid")]
        void OnFormFieldChange(FormField p0);
    }

}
