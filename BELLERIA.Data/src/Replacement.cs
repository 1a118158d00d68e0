/*
 * ProductData starts as a new HomeProduct rather than null.
 */
namespace BELLERIA.Data
{
    public class Replacement
    {
        public HomeProduct ProductData { get; set; } = new HomeProduct();

    }
}
