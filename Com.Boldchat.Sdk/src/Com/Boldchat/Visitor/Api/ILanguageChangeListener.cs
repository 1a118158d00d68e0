/*
 * Binds a Java callback that reports a language, given as a string, either as applied or as
 * failed.
 */
namespace Com.Boldchat.Visitor.Api
{
    [Android.Runtime.Register("com/boldchat/visitor/api/LanguageChangeListener", "", "Com.Boldchat.Visitor.Api.ILanguageChangeListenerInvoker")]
    public interface ILanguageChangeListener : Android.Runtime.IJavaObject
    {
        [Android.Runtime.Register("onLanguageChange", "(Ljava/lang/String;)V", "GetOnLanguageChange_Ljava_lang_String_Handler:Com.Boldchat.Visitor.Api.ILanguageChangeListenerInvoker, BoldChatBindingAndroid")]
        void OnLanguageChange(string p0);

        /// <summary>
        /// Shares the JNI signature of onLanguageChange, one Java String and a void return; only
        /// the Java method name and the handler differ.
        /// </summary>
        [Android.Runtime.Register("onLanguageChangeFailed", "(Ljava/lang/String;)V", "GetOnLanguageChangeFailed_Ljava_lang_String_Handler:Com.Boldchat.Visitor.Api.ILanguageChangeListenerInvoker, BoldChatBindingAndroid")]
        void OnLanguageChangeFailed(string p0);
    }

}
