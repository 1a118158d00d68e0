/*
 * Discount kinds; PROMO is the only member, with value 0.
 */
namespace BELLERIA.Data
{
    public enum DiscountType
    {
        PROMO
    }
}
