/*
 * Kinds of home page section, in the order they are declared.
 */
namespace BELLERIA.Data
{
    public enum SectionType
    {
        Greeting, VerticalPickList, HorizontalPickList, FeaturedProduct, TrendingModule, ShortBanner, PastOrders,FreeDelivery, TrackOrder, Modify, MultipleOrders
    }
}
