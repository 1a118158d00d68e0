/*
 * The two choices a user can make when reconciling a dark-store address.
 */
namespace BELLERIA.Data
{
	public enum DarkStoreReconcileUserResponse
	{
		RemoveContinue, OriginalAddress
	}
}
