/*
 * A Label subclass that adds no members or behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    public class HtmlFormattedLabel : Label
    {
        public HtmlFormattedLabel()
        {
            
        }
    }
}
