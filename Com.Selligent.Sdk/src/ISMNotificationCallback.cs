/*
 * Binds a Java callback interface that reports a notification button's id, action code and value
 * to C#; the binding marks it obsolete on this platform.
 */
namespace Com.Selligent.Sdk 
{
	[System.Obsolete ("This class is obsoleted in this android platform")]
	[Android.Runtime.Register ("com/selligent/sdk/SMNotificationCallback", "", "Com.Selligent.Sdk.ISMNotificationCallbackInvoker")]
	public interface ISMNotificationCallback : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// The JNI signature orders the arguments String, int, String, matching buttonId,
		/// buttonAction and buttonValue.
		/// </summary>
		[Android.Runtime.Register ("onButtonClick", "(Ljava/lang/String;ILjava/lang/String;)V", "GetOnButtonClick_Ljava_lang_String_ILjava_lang_String_Handler:Com.Selligent.Sdk.ISMNotificationCallbackInvoker, Com.Selligent.Sdk")]
		void OnButtonClick (string buttonId, int buttonAction, string buttonValue);
	}
}
