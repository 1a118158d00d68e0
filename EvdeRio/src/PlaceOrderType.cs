/*
 * Kind of order action: checkout, cancel or modify; visible only within this assembly.
 */
namespace EvdeRio
{
    enum PlaceOrderType
    {
        Checkout,
        Cancel,
        Modify,
    }
}
