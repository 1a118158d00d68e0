/*
 * Kinds of popup the app can show, from a generic popup to the privacy policy.
 */
namespace EvdeRio
{
    public enum PopUpType
    {
        GENERIC,
        SMS,
        TERMS,
        DELIVERY,
        PRIVACYPOLICY
    }
}
