namespace Com.Evlalia.Sdk
{
	[Android.Runtime.Register ("com/evlalia/sdk/SMInAppMessageDisplay", "", "Com.Evlalia.Sdk.ISMInAppMessageDisplayInvoker")]
	public interface ISMInAppMessageDisplay : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// The JNI return type Z maps to C# bool; the returned value answers whether the message
		/// may be shown.
		/// </summary>
		[Android.Runtime.Register ("onBeforeDisplay", "(Lcom/evlalia/sdk/SMInAppMessage;)Z", "GetOnBeforeDisplay_Lcom_evlalia_sdk_SMInAppMessage_Handler:Com.Evlalia.Sdk.ISMInAppMessageDisplayInvoker, Com.Evlalia.Sdk")]
		bool OnBeforeDisplay (SMInAppMessage message);
	}
}
