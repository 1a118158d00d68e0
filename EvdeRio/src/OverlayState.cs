/*
 * Which overlay is shown: none, the location overlay or the delivery overlay.
 */
namespace EvdeRio
{
    public enum OverlayState
    {
        Hidden,
        ShowLocation,
        ShowDelivery
    }

}
