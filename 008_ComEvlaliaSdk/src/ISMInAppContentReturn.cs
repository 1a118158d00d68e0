namespace Com.Evlalia.Sdk
{
	[Android.Runtime.Register ("com/evlalia/sdk/SMInAppContentReturn", "", "Com.Evlalia.Sdk.ISMInAppContentReturnInvoker")]
	public interface ISMInAppContentReturn : Android.Runtime.IJavaObject, System.IDisposable
	{
		/// <summary>
		/// Java passes an ArrayList, which the binding surfaces as IList of SMInAppContent.
		/// </summary>
		[Android.Runtime.Register ("onRetrieve", "(Ljava/util/ArrayList;)V", "GetOnRetrieve_Ljava_util_ArrayList_Handler:Com.Evlalia.Sdk.ISMInAppContentReturnInvoker, Com.Evlalia.Sdk")]
		void OnRetrieve (System.Collections.Generic.IList<SMInAppContent> contents);
	}
}
