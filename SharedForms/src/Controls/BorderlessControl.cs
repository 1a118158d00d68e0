/*
 * Empty subclasses of Xamarin.Forms input controls that give each a distinct type.
 */
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public class BorderlessEditor : Editor
    {
    }

    public class BorderlessEntry : Entry
    {
    }

    public class BorderlessPicker : Picker
    {
    }

    public class BorderlessNativePicker : BorderlessPicker
    {
    }
}
