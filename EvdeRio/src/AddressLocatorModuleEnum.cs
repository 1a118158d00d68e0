/*
 * Chooses how the address locator module is presented: the default way or as a popup.
 */
namespace EvdeRio
{

    public enum AddressLocatorModuleEnum
    {
        DEFAULT,
        POPUP
    };
}
