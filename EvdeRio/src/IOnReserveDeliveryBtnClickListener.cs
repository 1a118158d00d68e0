/*
 * Single-method listener called when the reserve-delivery button is clicked.
 */
namespace EvdeRio
{
    public interface IOnReserveDeliveryBtnClickListener
    {
        void OnReserveDeliveryBtnClick();
    }
}
