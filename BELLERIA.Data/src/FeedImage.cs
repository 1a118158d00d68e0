/*
 * Image metadata for feed sections.
 */
namespace BELLERIA.Data
{
    public class FeedImage
    {
        public int Width { get; set; }
        public int Height { get; set; }
        /// <summary>
        /// Uses integer division before the conversion, so a Height of 100 gives 33.
        /// </summary>
        public float HeightConverted => Height / 3;

        public string Path { get; set; }
    }
}
