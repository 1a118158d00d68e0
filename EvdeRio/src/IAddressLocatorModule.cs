/*
 * Lets an address locator ask its host to show an ineligible address for a zip.
 */
namespace EvdeRio
{
    public interface IAddressLocatorModule
    {
        void OnRequestedShowAddressIneligible(bool isFDEligible, string zip);
    }
}
