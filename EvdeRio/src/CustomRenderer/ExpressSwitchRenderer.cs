/*
 * Renderer for a Forms Switch that swaps in custom track and thumb drawables, hides the on/off
 * text and removes padding. Check changes on the native switch are copied to the element, except
 * that for an ExpressToggle with IsExpress set, only a change made while the switch is pressed
 * goes through; any other change resets the switch to ExpressService's ExpressContextEnabled flag.
 */
using Android.Content;
using Android.Widget;
using BELLERIA.Data;
using SharedForms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace EvdeRio.CustomRenderer
{
    public class ExpressSwitchRenderer : SwitchRenderer
    {
        public ExpressSwitchRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Switch> e)
        {
            base.OnElementChanged(e);

            // Hooks CheckedChange only for the first element, so the handler is attached once per
            // native control.
            if(e.OldElement != null || e.NewElement == null)
            {
                return;
            }
            if(Control != null)
            {
                Control.SetTrackResource(Resource.Drawable.marker_express_checkout);
                Control.SetThumbResource(Resource.Drawable.switch_thumb);
                Control.ShowText = false;
                Control.Gravity = Android.Views.GravityFlags.Center;
                Control.SwitchPadding = 0;
                Control.SetPadding(0, 0, 0, 0);
                
                Control.CheckedChange += OnCheckedChange;
            }
        }

        private void OnCheckedChange(object sender, Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            // Assumes Element is an ExpressToggle; any other Switch here makes the cast null and
            // the property read throws.
            if((Element as ExpressToggle).IsExpress)
            {
                if (Control.Pressed)
                {
                    Element.IsToggled = e.IsChecked;
                }
                else
                {
                    // Setting Checked raises CheckedChange again; the switch is still not pressed,
                    // so it sets the same value and no further change follows.
                    Control.Checked = ExpressService.Instance.ExpressContextEnabled;
                }
            }
            else
            {
                Element.IsToggled = e.IsChecked;
            }
        }

        protected override void Dispose(bool disposing)
        {
            Control.CheckedChange -= OnCheckedChange;
            base.Dispose(disposing);
        }
    }
}
