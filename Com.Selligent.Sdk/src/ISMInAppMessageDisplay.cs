/*
 * Binds a Java callback interface that receives an in-app message and answers with a boolean.
 */
namespace Com.Selligent.Sdk
{
	[Android.Runtime.Register ("com/selligent/sdk/SMInAppMessageDisplay", "", "Com.Selligent.Sdk.ISMInAppMessageDisplayInvoker")]
	public interface ISMInAppMessageDisplay : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// The trailing Z in the JNI signature is the Java boolean return, which maps to the C#
		/// bool.
		/// </summary>
		[Android.Runtime.Register ("onBeforeDisplay", "(Lcom/selligent/sdk/SMInAppMessage;)Z", "GetOnBeforeDisplay_Lcom_selligent_sdk_SMInAppMessage_Handler:Com.Selligent.Sdk.ISMInAppMessageDisplayInvoker, Com.Selligent.Sdk")]
		bool OnBeforeDisplay (SMInAppMessage message);
	}
}
