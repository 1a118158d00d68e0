namespace Com.Evlalia.Sdk
{
	[Android.Runtime.Register ("com/evlalia/sdk/SMWebViewNavigationOverride", "", "Com.Evlalia.Sdk.ISMWebViewNavigationOverrideInvoker")]
	public interface ISMWebViewNavigationOverride : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// Called with the Android context and the URL string; the returned
		/// SMWebViewNavigationOption is passed back to Java.
		/// </summary>
		[Android.Runtime.Register ("shouldHandleURL", "(Landroid/content/Context;Ljava/lang/String;)Lcom/evlalia/sdk/SMWebViewNavigationOption;", "GetShouldHandleURL_Landroid_content_Context_Ljava_lang_String_Handler:Com.Evlalia.Sdk.ISMWebViewNavigationOverrideInvoker, Com.Evlalia.Sdk")]
		SMWebViewNavigationOption ShouldHandleURL (Android.Content.Context context, string url);
	}
}
