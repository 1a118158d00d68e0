/*
 * Android renderer for BorderlessPicker that keeps the standard Forms picker behaviour but, on
 * first attachment, drops the native control's background and zeroes margins and padding on the
 * native widget and on the renderer view, with one layout parameters object assigned to both.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.BorderlessPicker), typeof(EvdeRio.CustomRenderer.BorderlessPickerRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class BorderlessPickerRenderer : PickerRenderer
    {
        public BorderlessPickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement == null)
            {
                Control.Background = null;
                // Copies the current layout parameters so width and height are kept while only the
                // margins change.
                var margins = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                margins.SetMargins(0, 0, 0, 0);
                LayoutParameters = margins;
                Control.LayoutParameters = margins;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }
        }
    }
}
