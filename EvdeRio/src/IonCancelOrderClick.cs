/*
 * Single-method callback invoked when the cancel-order action is clicked.
 */
namespace EvdeRio
{
    public interface IonCancelOrderClick
    {
        void OnCancelOrderClick();
    }
}
