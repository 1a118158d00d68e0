/*
 * One selectable variation option, referencing a product by object and by id.
 */
namespace BELLERIA.Data
{
    public class VariationOption
    {
        public Product Product;
        public string ProductId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Cvp { get; set; }
    }
}
