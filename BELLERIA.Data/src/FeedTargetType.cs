/*
 * The kind of target a feed entry points to, in order: department, category or product.
 */
namespace BELLERIA.Data
{
	public enum FeedTargetType
	{
		Department,
		Category,
		Product
	}
}
