/*
 * Replaces a BorderlessPicker element with a native Android Spinner that has no background or
 * padding and shows the element's Items through a no-background item layout. Selection is kept in
 * sync both ways: choosing in the spinner writes the element's SelectedIndex, and a
 * SelectedIndexChanged on the element moves the spinner. Both handlers are attached once in
 * OnElementChanged and detached in Dispose.
 */
using Android.Content;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SharedForms.Controls;
using Talvador.Core;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.BorderlessNativePicker), typeof(EvdeRio.CustomRenderer.BorderlessNativePickerRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class BorderlessNativePickerRenderer : ViewRenderer<BorderlessPicker, Spinner>
    {
        BorderlessPicker picker;
        Spinner spinner;

        public BorderlessNativePickerRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<BorderlessPicker> e)
        {
            base.OnElementChanged(e);
            // Builds the spinner only for the first element; a replacement element or a null
            // Element returns early and keeps the existing control.
            if (e.OldElement != null || Element == null)
            {
                return;
            }
            picker = e.NewElement;
            var items = e.NewElement.Items;
            spinner = new Spinner(Context);
            spinner.SetPadding(0, 0, 0, 0);
            spinner.Background = null;
            // The same layout is used for the closed spinner and its drop-down rows, so neither
            // shows the default background.
            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.spinner_item_without_background, items);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item_without_background);
            spinner.Adapter = adapter;
            spinner.SetSelection(e.NewElement.SelectedIndex);
            spinner.ItemSelected += spinner_ItemSelected;
            picker.SelectedIndexChanged += Picker_SelectedIndexChanged;
            SetNativeControl(spinner);
        }

        private void Picker_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // A SetSelection failure is logged as a warning instead of escaping the event handler.
            try
            {
                spinner.SetSelection(picker.SelectedIndex);
            }

            catch (System.Exception ex)
            {
                InsightsHelper.Warn(ex);
            }

        }

        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Writing SelectedIndex raises SelectedIndexChanged only when the value changes, and
            // that handler sets the spinner back to the same position, so the round trip ends
            // there.
            picker.SelectedIndex = e.Position;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                spinner.ItemSelected -= spinner_ItemSelected;
                picker.SelectedIndexChanged -= Picker_SelectedIndexChanged;
            }
            base.Dispose(disposing);
        }
    }
}
