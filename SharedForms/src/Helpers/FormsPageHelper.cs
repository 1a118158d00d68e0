/*
 * Walks up an element's Parent chain and returns the nearest ancestor that is a Page, or null when
 * the element is null or has no such ancestor.
 */
using Xamarin.Forms;

namespace SharedForms.Helpers
{
public class FormsPageHelper : ContentPage
{
    public FormsPageHelper()
    {
    }

    public static Page GetParentPage(VisualElement element)
    {
        if (element != null)
        {
            Element parent = element.Parent;
            while (parent != null)
            {
                if (parent is Page)
                {
                    return parent as Page;
                }

                parent = parent.Parent;
            }
        }
        return null;
    }
}
}
