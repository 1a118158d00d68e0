/*
 * Identifies which screen a filter belongs to: shop, my store or search.
 */
namespace EvdeRio
{
    public enum FilterType
    {
        SHOP,
        MYSTORE,
        SEARCH
    }
}
