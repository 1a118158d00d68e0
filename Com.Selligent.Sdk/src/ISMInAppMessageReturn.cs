/*
 * Binds a Java callback interface that hands C# implementers a list of in-app messages.
 */
namespace Com.Selligent.Sdk
{
	[Android.Runtime.Register ("com/selligent/sdk/SMInAppMessageReturn", "", "Com.Selligent.Sdk.ISMInAppMessageReturnInvoker")]
	public interface ISMInAppMessageReturn : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// Same ArrayList-to-IList shape as the content callback; the handler name before the colon
		/// belongs to the invoker type after it.
		/// </summary>
		[Android.Runtime.Register ("onRetrieve", "(Ljava/util/ArrayList;)V", "GetOnRetrieve_Ljava_util_ArrayList_Handler:Com.Selligent.Sdk.ISMInAppMessageReturnInvoker, Com.Selligent.Sdk")]
		void OnRetrieve (System.Collections.Generic.IList<SMInAppMessage> messages);
	}
}
