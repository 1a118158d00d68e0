/*
 * Shows a collapsible description label and a tappable banner in a header view. Whenever new data
 * is bound to the label, text over 200 characters is clipped to four lines with a read-more
 * button, while shorter text shows fully with no button. The button handlers switch between
 * clipped and full text. A banner tap opens the hero link only for short-banner sections.
 */
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeProductHeaderControl : ContentView
    {
        public HomeProductHeaderControl()
        {
            InitializeComponent();

            // The length check runs on binding-context change, so each newly bound item resets the
            // collapsed or expanded state.
            ExpandLabel.BindingContextChanged += (sender, e) =>
            {
                if (ExpandLabel?.Text?.Length > 200)
                {
                    ExpandLabel.MaxLines = 4;
                    ReadMoreButton.IsVisible = true;
                    ShowLessButton.IsVisible = false;
                }
                else
                {
                    ExpandLabel.MaxLines = 99;
                    ReadMoreButton.IsVisible = false;
                    ShowLessButton.IsVisible = false;
                }
            };
        }

        void ReadMoreClicked(System.Object sender, System.EventArgs e)
        {
            // 99 lines is used as the unclipped state, the same value given to short text.
            ExpandLabel.MaxLines = 99;
            ReadMoreButton.IsVisible = false;
            ShowLessButton.IsVisible = true;
        }

        void ShowLessClicked(System.Object sender, System.EventArgs e)
        {
            ExpandLabel.MaxLines = 4;
            ReadMoreButton.IsVisible = true;
            ShowLessButton.IsVisible = false;
        }

        void BannerTapped(System.Object sender, System.EventArgs e)
        {
            var grid = sender as Grid;
            var item = grid.BindingContext as HomeProductsSection<HomeSection>;

            // Type is lowercased and matched as a substring, so a type such as "ShortBanner"
            // matches. Any other type, or a null anywhere in the chain, ignores the tap.
            if(item?.HomeDetail?.SectionContainer?.Type != null && item.HomeDetail.SectionContainer.Type.ToLower().Contains("shortbanner"))
            {
                FormsHelper.OpenBrowser(item.HomeDetail.SectionContainer.HeroLink);
            }
        }
    }
}
