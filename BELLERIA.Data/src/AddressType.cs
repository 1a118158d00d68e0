/*
 * Five address kinds; their order fixes the underlying integers zero through four.
 */
namespace BELLERIA.Data
{
    public enum AddressType
    {
        RESIDENTIAL,
        CORPORATE,
        PICKUP,
        SCHOOL,
        PreReservationAddress
    }
}
