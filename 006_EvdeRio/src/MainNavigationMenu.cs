namespace EvdeRio
{
    /// <summary>
    /// Values are the bottom navigation resource ids, so a menu item id casts straight to this enum
    /// and back.
    /// </summary>
    public enum MainNavigationMenu
    {
        HOME = Resource.Id.navigation_home,
        SEARCH = Resource.Id.navigation_search,
        SHOP = Resource.Id.navigation_shop,
        ME = Resource.Id.navigation_me,
        CART = Resource.Id.navigation_cart
    }
}
