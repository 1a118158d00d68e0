/*
 * Subclasses the Xamarin.Forms ViewCell without adding state or behavior of its own.
 */
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class CustomViewCell : ViewCell
    {
        public CustomViewCell()
        {            
        }
    }
}
