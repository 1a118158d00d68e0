namespace Com.Selligent.Sdk
{
	/// <summary>
	/// Binds the Java interface com/selligent/sdk/SMCallback; the third Register argument names the
	/// invoker type that wraps Java-side implementations for C# callers.
	/// </summary>
	[Android.Runtime.Register ("com/selligent/sdk/SMCallback", "", "Com.Selligent.Sdk.ISMCallbackInvoker")]
	public interface ISMCallback : Android.Runtime.IJavaObject, System.IDisposable
	{
		[Android.Runtime.Register ("onError", "(ILjava/lang/Exception;)V", "GetOnError_ILjava_lang_Exception_Handler:Com.Selligent.Sdk.ISMCallbackInvoker, Com.Selligent.Sdk")]
		void OnError (int httpResponseCode, Java.Lang.Exception exception);

		/// <summary>
		/// The JNI signature must match the Java method exactly, or registration fails at runtime.
		/// </summary>
		[Android.Runtime.Register ("onSuccess", "(Ljava/lang/String;)V", "GetOnSuccess_Ljava_lang_String_Handler:Com.Selligent.Sdk.ISMCallbackInvoker, Com.Selligent.Sdk")]
		void OnSuccess (string result);
	}
}
