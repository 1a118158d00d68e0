/*
 * Android renderer for HtmlFormattedLabel that shows the label's Text as formatted HTML through
 * HelperMethods.FromHtml.
 */
using Android.Content;
using SharedForms.Controls;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.HtmlFormattedLabel), typeof(EvdeRio.CustomRenderer.HtmlFormattedLabelRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class HtmlFormattedLabelRenderer : LabelRenderer
    {
        Context context;

        public HtmlFormattedLabelRenderer(Context context) : base(context)
        {
            this.context = context;
        }

        /// <summary>
        /// Runs after every property change, not only Text, and replaces what the base renderer
        /// set; a null element or text leaves that as is. Each "&lt;li&gt;" gets an em space after
        /// it, so "&lt;li&gt;Milk" becomes "&lt;li&gt;&amp;emsp;Milk", which indents list items.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var htmlLabel = (HtmlFormattedLabel)Element;
            if (htmlLabel == null || htmlLabel.Text == null)
                return;

            var text = htmlLabel.Text.Replace("<li>", "<li>&emsp;");
            Control.TextFormatted = HelperMethods.FromHtml(text);
        }
    }
}
