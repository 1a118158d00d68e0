/*
 * Plain display data for one carousel entry, with the price kept as text.
 */
namespace BELLERIA.Data
{
    public class CarouselItem
    {
        public string Image { get; set; }
        public string Text { get; set; }
        public string TargetTypeId { get; set; }
        public string FlagText { get; set; }
        public string FlagColor { get; set; }
        public string Price { get; set; }
    }
}
