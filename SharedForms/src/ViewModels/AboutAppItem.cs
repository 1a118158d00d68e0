/*
 * Holds one title and detail text pair, given to the constructor and still writable afterward.
 */
namespace SharedForms.ViewModels
{
    public class AboutAppItem
    {
        public string Title { get; set; }
        public string Detail { get; set; }

        public AboutAppItem(string title, string detail)
        {
            Title = title;
            Detail = detail;
        }
    }
}
