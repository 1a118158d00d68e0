/*
 * Builds the express delivery time page entirely in code: resources and styles first, then a
 * navigation title bar, a grouped list of time slots and a fixed legend underneath. Every binding
 * here has no explicit source, so all of them resolve against whatever BindingContext the page is
 * given, such as Title, IsModal, CloseCommand and Timeslots on the page, and Full, Unavailable,
 * Selected and the other flags on each slot. The order inside InitializeComponent matters, because
 * the converters must be in Resources before later bindings fetch them by key.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using Xamarin.Forms;

namespace SharedForms.Views
{
    public partial class ExpressDeliveryTimePage : ContentPage
    {
		private void InitializeComponent ()
		{
            // RecycleElement reuses cells as rows scroll, so what a row shows should come from its
            // bindings and triggers rather than one-off setup per item.
            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement);
            // Points the page's named field at the page itself, so DeliveryTimes and this are the
            // same object from here on.
            DeliveryTimes = this;

            DeliveryTimes.StyleId = "DeliveryTimes";
            ItemsListView.StyleId = "ItemsListView";

            // Both converters are registered before any style or binding below reads them with
            // Resources[...], since that indexer throws when the key is absent.
            Resources.Add("inverseBooleanConverter", new InverseBooleanConverter());
            Resources.Add("decimalToBoolConverter", new DecimalToBoolConverter());

            // Status icon style: a full or unavailable slot hides the icon, and a selected slot
            // keeps it but tints it solid white.
            var deliveryIndicationStyle = new Style(typeof(FFImageLoading.Forms.CachedImage))
            {
                Triggers =
                {
                    new DataTrigger(typeof(FFImageLoading.Forms.CachedImage))
                    {
                        // Each trigger compares the bound property of the item's context with the
                        // string "true", and its setters apply only while that match holds.
                        Binding = new Binding("Full"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = CachedImage.IsVisibleProperty, Value = false }
                        }
                    },
                    new DataTrigger(typeof(FFImageLoading.Forms.CachedImage))
                    {
                        Binding = new Binding("Unavailable"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = CachedImage.IsVisibleProperty, Value = false }
                        }
                    },
                    new DataTrigger(typeof(FFImageLoading.Forms.CachedImage))
                    {
                        Binding = new Binding("Selected"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = CachedImage.TransformationsProperty, Value = new System.Collections.Generic.List<FFImageLoading.Work.ITransformation>()
                                {
                                    new FFImageLoading.Transformations.TintTransformation(){ EnableSolidColor = true, HexColor = "#FFFFFF"}
                                }
                            }
                        }
                    }
                }

            };
            // Registered under a key so item templates can look the style up by name.
            Resources.Add("deliveryIndicationStyle", deliveryIndicationStyle);

            // Slot time text style: grey strikethrough for full or unavailable slots, white with
            // no decoration for a selected one, and start alignment when a steering discount
            // applies.
            var timeslotTextStyle = new Style(typeof(Label))
            {
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        // SteeringDiscount passes through the decimal-to-bool converter first, so
                        // the trigger compares a converted boolean with "true" rather than the raw
                        // decimal.
                        Binding = new Binding("SteeringDiscount", converter: (IValueConverter)Resources["decimalToBoolConverter"]),
                        Value = "true",
                        Setters = {
                            new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Full"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#91939D") },
                            new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Unavailable"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#91939D") },
                            new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Selected"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.White },
                            new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.None }
                        }
                    }
                }

            };
            Resources.Add("timeslotTextStyle", timeslotTextStyle);

            // Discount label style: hidden when the slot is full or unavailable, and white when
            // the slot is selected.
            var steeringDiscountStyle = new Style(typeof(Label))
            {
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Full"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.IsVisibleProperty, Value = false}
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Unavailable"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.IsVisibleProperty, Value = false }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Selected"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.White }
                        }
                    }
                }

            };
            Resources.Add("steeringDiscountStyle", steeringDiscountStyle);

            // Premium price label style: struck through when PremiumAmountWaived matches, and
            // white when the slot is selected.
            var premiumSlotStyle = new Style(typeof(Label))
            {
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("PremiumAmountWaived"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Selected"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.White }
                        }
                    }
                }

            };
            Resources.Add("premiumSlotStyle", premiumSlotStyle);

            // Availability label style: when a slot is full or unavailable it sets the label text
            // to "Full" or "Unavailable" and makes the label visible, and a selected slot turns it
            // white.
            var timeslotAvailabilityStyle = new Style(typeof(Label))
            {
                Triggers =
                {
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Full"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextProperty, Value = "Full" },
                            new Setter { Property = Label.IsVisibleProperty, Value = true }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Unavailable"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextProperty, Value = "Unavailable" },
                            new Setter { Property = Label.IsVisibleProperty, Value = true }
                        }
                    },
                    new DataTrigger(typeof(Label))
                    {
                        Binding = new Binding("Selected"),
                        Value = "true",
                        Setters = {
                            new Setter { Property = Label.TextColorProperty, Value = Color.White }
                        }
                    }
                }

            };
            Resources.Add("timeslotAvailabilityStyle", timeslotAvailabilityStyle);

            // Column widths 0.2*, 1* and 0.2* add up to 1.4 stars, so the centre title gets 1/1.4
            // ≈ 71% of the width and each side column about 14%.
            var titleView = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) }
                }
            };

            // The close and back buttons share column 0 and both run CloseCommand; only their
            // visibility differs, depending on IsModal.
            var closeButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = "IconCloseGreen",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            Grid.SetColumn(closeButton, 0);
            closeButton.SetBinding(ImageButton.CommandProperty, "CloseCommand");
            // Shown only when IsModal is true; the back button below uses the inverted value, so
            // for a boolean IsModal exactly one of the two is visible.
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "IsModal");
            titleView.Children.Add(closeButton);

            var backButton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = "IconBackGreen",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20
            };
            Grid.SetColumn(backButton, 0);
            backButton.SetBinding(ImageButton.CommandProperty, "CloseCommand");
            // This reads the inverse converter from Resources, which works only because it was
            // added at the top of the method.
            backButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsModal", converter: (IValueConverter)Resources["inverseBooleanConverter"]));
            titleView.Children.Add(backButton);

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.FromHex("#408245"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleView.Children.Add(titleLabel);

            // The custom title bar takes effect only when the page is shown inside a
            // NavigationPage.
            NavigationPage.SetTitleView(this, titleView);

            // A vertical stack with no spacing holds the list, which expands to fill, and the
            // legend below it at its natural height.
            var layout = new StackLayout
            {
                BackgroundColor = Color.FromHex("#F4F4F3"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            ItemsListView.Margin = new Thickness(16, 0);
            // With uneven rows off, every slot row uses the same height.
            ItemsListView.HasUnevenRows = false;
            // Grouping is on, so Timeslots is treated as a collection of groups; each group gets a
            // header from LoadGroupHeaderTemplate and its items get rows from
            // LoadTimeslotTemplate.
            ItemsListView.IsGroupingEnabled = true;
			// Row selection is passed to OnItemSelected.
			ItemsListView.ItemSelected += OnItemSelected;
            ItemsListView.SetBinding(ListView.ItemsSourceProperty, "Timeslots");
			ItemsListView.SeparatorVisibility = SeparatorVisibility.None;
            ItemsListView.VerticalOptions = LayoutOptions.FillAndExpand;
            // These DataTemplates call their loader methods each time a header or row cell has to
            // be created.
            ItemsListView.GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate);
            ItemsListView.ItemTemplate = new DataTemplate(LoadTimeslotTemplate);
            layout.Children.Add(ItemsListView);

            // Three fixed legend rows, each with right-aligned text in the star column and a
            // 20-wide icon in the auto column, with 16 padding and 16 spacing between the columns.
            var legend = new Grid
            {
                Padding = new Thickness(16),
                BackgroundColor = Color.FromHex("#D7D7D6"),
                ColumnSpacing = 16,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var earlyLabel = new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Early Unattended",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(earlyLabel, 0);
            Grid.SetColumn(earlyLabel, 0);
            legend.Children.Add(earlyLabel);

            // Each legend icon comes from PlatformImage, which takes one image name for Android
            // and one for iOS.
            var earlyImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("EarlyMorning", "Icons/EarlyMorning.png"),
                WidthRequest = 20
            };
            Grid.SetRow(earlyImage, 0);
            Grid.SetColumn(earlyImage, 1);
            legend.Children.Add(earlyImage);

            var ecoLabel = new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Eco Friendly",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(ecoLabel, 1);
            Grid.SetColumn(ecoLabel, 0);
            legend.Children.Add(ecoLabel);

            var ecoImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("DeliveryEco", "Icons/DeliveryEco.png"),
                WidthRequest = 20
            };
            Grid.SetRow(ecoImage, 1);
            Grid.SetColumn(ecoImage, 1);
            legend.Children.Add(ecoImage);

            var alcoholLabel = new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "No Alcohol Delivery",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(alcoholLabel, 2);
            Grid.SetColumn(alcoholLabel, 0);
            legend.Children.Add(alcoholLabel);

            var alcoholImage = new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("AlcoholUnavailable", "Icons/alcoholUnavailable.png"),
                WidthRequest = 20
            };
            Grid.SetRow(alcoholImage, 2);
            Grid.SetColumn(alcoholImage, 1);
            legend.Children.Add(alcoholImage);

            // The legend goes after the list, so it stays at the bottom while the list scrolls
            // above it.
            layout.Children.Add(legend);

            // Setting Content last makes the finished layout the page's visual tree.
            Content = layout;
		}

        /// <summary>
        /// Chooses an image file by runtime platform: the first argument on Android and the second
        /// on iOS.
        /// </summary>
        private static ImageSource PlatformImage(string android, string ios)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return ImageSource.FromFile(android);
                case Device.iOS:
                    return ImageSource.FromFile(ios);
                // On any other platform the source is null, and the legend image shows nothing.
                default:
                    return null;
            }
        }
    }
}
