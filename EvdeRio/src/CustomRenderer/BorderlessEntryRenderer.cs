/*
 * Android renderer for the shared BorderlessEntry control, registered through the ExportRenderer
 * attribute, that strips the native text field's background, margins and padding so only the text
 * shows.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.BorderlessEntry), typeof(EvdeRio.CustomRenderer.BorderlessEntryRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class BorderlessEntryRenderer : EntryRenderer
    {
        Context context;
        Entry entry;
        public BorderlessEntryRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Setup runs only when OldElement is null, on first attach. Clearing the background
            // removes the platform's underline. Margins and padding are zeroed on both the
            // renderer view and the native control, since either one alone could still leave an
            // inset.
            if (e.OldElement == null)
            {
                Control.Background = null;
                ViewGroup.MarginLayoutParams layoutParams = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;
                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
                entry = e.NewElement;
            }
        }

        /// <summary>
        /// Overridden with an empty body, so detaching from the window runs none of the base
        /// renderer's detach handling.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
        }
    }
}
