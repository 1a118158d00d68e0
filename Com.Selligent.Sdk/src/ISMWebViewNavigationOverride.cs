/*
 * Binds a Java interface that a C# class can implement to return a web-view navigation option for
 * a URL, given an Android Context.
 */
namespace Com.Selligent.Sdk
{
	[Android.Runtime.Register ("com/selligent/sdk/SMWebViewNavigationOverride", "", "Com.Selligent.Sdk.ISMWebViewNavigationOverrideInvoker")]
	public interface ISMWebViewNavigationOverride : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// The Java return type is the bound SMWebViewNavigationOption class, so an implementation
		/// returns an instance of that binding.
		/// </summary>
		[Android.Runtime.Register ("shouldHandleURL", "(Landroid/content/Context;Ljava/lang/String;)Lcom/selligent/sdk/SMWebViewNavigationOption;", "GetShouldHandleURL_Landroid_content_Context_Ljava_lang_String_Handler:Com.Selligent.Sdk.ISMWebViewNavigationOverrideInvoker, Com.Selligent.Sdk")]
		SMWebViewNavigationOption ShouldHandleURL (Android.Content.Context context, string url);
	}
}
