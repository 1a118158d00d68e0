/*
 * Navigation entries whose values are the buttons' Android resource ids, so a view's Id casts
 * straight to a member.
 */
namespace EvdeRio
{
    public enum MainNavigationMenu
    {
        HOME = Resource.Id.btnHome,
        SEARCH = Resource.Id.btnSearch,
        SHOP = Resource.Id.btnShop,
        ME = Resource.Id.btnMe,
        CART = Resource.Id.btnCart
    }
}
