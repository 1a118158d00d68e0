/*
 * Plain data for one tracking detail row: its texts, a line color, flags for the top and bottom
 * lines, and a constant icon name.
 */
using Xamarin.Forms;

namespace EvdeRio.iOS.Forms
{
    public class TrackingDetailsItemModel
    {
        public string Icon => "ic_message";
        public string Day { get; set; }
        public string Time { get; set; }
        public string Description { get; set; }
        public string Address { get; set; }
        public Color LineColor { get; set; }
        public bool DisableTopLine { get; set; }
        public bool DisableBottomLine { get; set; }
    }
}
