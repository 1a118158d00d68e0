/*
 * Builds the header look for grouped list sections: each header is a bold, centered white label on
 * a dark gray fill that shows its group's Key. The constructor only loads the page's XAML layout.
 */
namespace SharedForms.Views
{
    using Talvador.Core;
    using BELLERIA.Data;
    using SharedForms.ViewModels;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class ExpressDeliveryTimePage : ContentPage
    {
        public ExpressDeliveryTimePage()
        {
            InitializeComponent();
        }

        private DataTemplate CreateHeaderTemplate()
        {
            // The factory runs once per header cell, so each header gets its own Label instead of
            // sharing one.
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Margin = new Thickness(0),
                    BackgroundColor = new Color(0.2666666805744171, 0.2666666805744171, 0.2666666805744171, 1),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.White,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The "Key" path is resolved by name at runtime against each header's binding
                // context, typically the group object.
                label.SetBinding(Label.TextProperty, "Key");

                return new ViewCell { View = label };
            });
        }
    }
}
