/*
 * Binds a Java callback interface that delivers a list of in-app content items to C# implementers.
 */
namespace Com.Selligent.Sdk
{
	[Android.Runtime.Register ("com/selligent/sdk/SMInAppContentReturn", "", "Com.Selligent.Sdk.ISMInAppContentReturnInvoker")]
	public interface ISMInAppContentReturn : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// The JNI signature takes a java.util.ArrayList and returns void; the C# side sees that
		/// list as an IList.
		/// </summary>
		[Android.Runtime.Register ("onRetrieve", "(Ljava/util/ArrayList;)V", "GetOnRetrieve_Ljava_util_ArrayList_Handler:Com.Selligent.Sdk.ISMInAppContentReturnInvoker, Com.Selligent.Sdk")]
		void OnRetrieve (System.Collections.Generic.IList<SMInAppContent> contents);
	}
}
