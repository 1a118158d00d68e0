/*
 * Callback for a login button press, carrying the cart product and access mode.
 */
namespace EvdeRio
{
    public interface IOnLoginBtnClicked
    {
        void OnLoginBtnClicked(AddToCartProduct cartobj, HelperMethods.AccessMode mode);
    }
}
