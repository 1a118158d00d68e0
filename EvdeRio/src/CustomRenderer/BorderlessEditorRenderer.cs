/*
 * Android renderer for the shared BorderlessEditor control, registered through the ExportRenderer
 * attribute. After the base renderer has built the native editor, it removes the background
 * drawable and sets margins and padding to zero on both the native widget and the renderer's own
 * view, so the text sits flush with no underline or inset.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.BorderlessEditor), typeof(EvdeRio.CustomRenderer.BorderlessEditorRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class BorderlessEditorRenderer : EditorRenderer
    {
        Context context;
        Editor editor;
        public BorderlessEditorRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // Styling runs only on first attachment; a later element swap keeps the native control
            // as already styled.
            if (e.OldElement == null)
            {
                Control.Background = null;
                var margins = new ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                margins.SetMargins(0, 0, 0, 0);
                LayoutParameters = margins;
                Control.LayoutParameters = margins;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);

                editor = e.NewElement;
            }
        }

        protected override void OnDetachedFromWindow()
        {
        }
    }
}
