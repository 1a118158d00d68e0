// Stand-in for FFImageLoading.Transformations' TintTransformation and GrayscaleTransformation: they describe the change; the image is shown as loaded.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
	public class TintTransformation : ITransformation
	{
		public bool EnableSolidColor { get; set; }
		public string HexColor { get; set; }

		public string Key => "TintTransformation,HexColor=" + HexColor + ",EnableSolidColor=" + EnableSolidColor;
	}

	public class GrayscaleTransformation : ITransformation
	{
		public string Key => "GrayscaleTransformation";
	}
}
