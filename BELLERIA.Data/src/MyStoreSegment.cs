/*
 * Segments of the My Store screen: items, orders and favorites.
 */
namespace BELLERIA.Data
{
	public enum MyStoreSegment
	{
		Items, Orders, Favorites
	}
}
