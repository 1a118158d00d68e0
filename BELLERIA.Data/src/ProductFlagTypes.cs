/*
 * Product flag kinds, numbered 0 to 4 in the order declared.
 */
namespace BELLERIA.Data
{
    public enum ProductFlagTypes
    {
        NONE,
        OUTOFSTOCK,
        ORGANIC,
        KOSHER,
        GLUTENFREE = 4
    }
}
