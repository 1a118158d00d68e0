using System;
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using EvdeRio.IOS.Forms;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using SharedForms.Converters;
using SharedForms.Infrastructure;
using SharedForms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class DeliveryTimePage : ContentPage
    {
        private DeliveryTimeViewModel viewModel;

        private DeliveryTimePage DeliveryTimes;
        private ListView ItemsListView;

        public DeliveryTimePage()
        {
            InitializeComponent();
            BindingContext = viewModel = new DeliveryTimeViewModel();
            this.Appearing += (object sender, EventArgs e) =>
            {
                if (null == viewModel.Groups || viewModel.Groups.Count == 0)
                    this.viewModel.LoadsTimeslotCommand.Execute(null);
            };
        }

        private void InitializeComponent()
        {
            var inverseBooleanConverter = new EvdeRio.IOS.Forms.InverseBooleanConverter();
            var decimalToBoolConverter = new DecimalToBoolConverter();
            var deliveryDateConverter = new DeliveryDateConverter();
            var grey = Color.FromHex("#91939D");
            var green = Color.FromHex("#408245");
            var background = Color.FromHex("#F4F4F3");

            var deliveryIndicationStyle = new Style(typeof(CachedImage));
            deliveryIndicationStyle.Triggers.Add(CreateTrigger(typeof(CachedImage), new Binding("Full"),
                new Setter { Property = VisualElement.IsVisibleProperty, Value = false }));
            deliveryIndicationStyle.Triggers.Add(CreateTrigger(typeof(CachedImage), new Binding("Unavailable"),
                new Setter { Property = VisualElement.IsVisibleProperty, Value = false }));
            deliveryIndicationStyle.Triggers.Add(CreateTrigger(typeof(CachedImage), new Binding("Selected"),
                new Setter
                {
                    Property = CachedImage.TransformationsProperty,
                    Value = new List<ITransformation>
                    {
                        new TintTransformation { EnableSolidColor = true, HexColor = "#FFFFFF" }
                    }
                }));

            var timeslotTextStyle = new Style(typeof(Label));
            timeslotTextStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("SteeringDiscount", converter: decimalToBoolConverter),
                new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start }));
            timeslotTextStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Full"),
                new Setter { Property = Label.TextColorProperty, Value = grey },
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }));
            timeslotTextStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Unavailable"),
                new Setter { Property = Label.TextColorProperty, Value = grey },
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }));
            timeslotTextStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Selected"),
                new Setter { Property = Label.TextColorProperty, Value = Color.White },
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.None }));

            var steeringDiscountStyle = new Style(typeof(Label));
            steeringDiscountStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Full"),
                new Setter { Property = VisualElement.IsVisibleProperty, Value = false }));
            steeringDiscountStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Unavailable"),
                new Setter { Property = VisualElement.IsVisibleProperty, Value = false }));
            steeringDiscountStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Selected"),
                new Setter { Property = Label.TextColorProperty, Value = Color.White }));

            var premiumSlotStyle = new Style(typeof(Label));
            premiumSlotStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("PremiumAmountWaived"),
                new Setter { Property = Label.TextDecorationsProperty, Value = TextDecorations.Strikethrough }));
            premiumSlotStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Selected"),
                new Setter { Property = Label.TextColorProperty, Value = Color.White }));

            var timeslotAvailabilityStyle = new Style(typeof(Label));
            timeslotAvailabilityStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Full"),
                new Setter { Property = Label.TextProperty, Value = "Full" },
                new Setter { Property = VisualElement.IsVisibleProperty, Value = true }));
            timeslotAvailabilityStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Unavailable"),
                new Setter { Property = Label.TextProperty, Value = "Unavailable" },
                new Setter { Property = VisualElement.IsVisibleProperty, Value = true }));
            timeslotAvailabilityStyle.Triggers.Add(CreateTrigger(typeof(Label), new Binding("Selected"),
                new Setter { Property = Label.TextColorProperty, Value = Color.White }));

            DeliveryTimes = this;
            Resources = new ResourceDictionary
            {
                { "inverseBooleanConverter", inverseBooleanConverter },
                { "decimalToBoolConverter", decimalToBoolConverter },
                { "deliveryDateConverter", deliveryDateConverter },
                { "deliveryIndicationStyle", deliveryIndicationStyle },
                { "timeslotTextStyle", timeslotTextStyle },
                { "steeringDiscountStyle", steeringDiscountStyle },
                { "premiumSlotStyle", premiumSlotStyle },
                { "timeslotAvailabilityStyle", timeslotAvailabilityStyle }
            };

            // Navigation bar
            var titleGrid = new Grid();
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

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
            closeButton.SetBinding(VisualElement.IsVisibleProperty, "IsModal");
            titleGrid.Children.Add(closeButton);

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
            backButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsModal", converter: inverseBooleanConverter));
            titleGrid.Children.Add(backButton);

            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = green,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, "Title");
            titleGrid.Children.Add(titleLabel);

            NavigationPage.SetTitleView(this, titleGrid);

            // Page content
            var pageLayout = new StackLayout
            {
                BackgroundColor = background,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var dateBar = new StackLayout
            {
                Padding = new Thickness(12),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            AutomationProperties.SetIsInAccessibleTree(dateBar, true);
            dateBar.SetBinding(AutomationProperties.NameProperty, new Binding("SelectedDeliveryDate", converter: deliveryDateConverter));
            var dateTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            dateTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectDeliveryDateCommand");
            dateBar.GestureRecognizers.Add(dateTap);

            var dateRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };

            var dateLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = green,
                VerticalOptions = LayoutOptions.Center
            };
            dateLabel.SetBinding(Label.TextProperty, new Binding("SelectedDeliveryDate", converter: deliveryDateConverter));
            dateRow.Children.Add(dateLabel);

            dateRow.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 15,
                HorizontalOptions = LayoutOptions.Center,
                Source = PlatformImage("newRightArrow", "Icons/newRightArrow.png"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 15
            });

            dateBar.Children.Add(dateRow);
            pageLayout.Children.Add(dateBar);

            var deliveryPassBar = new Image
            {
                Aspect = Aspect.AspectFit,
                AutomationId = "DeliveryPassBar",
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "DeliveryPassBar",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(deliveryPassBar, 1);
            AutomationProperties.SetIsInAccessibleTree(deliveryPassBar, true);
            AutomationProperties.SetName(deliveryPassBar, "DeliveryPassBar");
            deliveryPassBar.SetBinding(VisualElement.IsVisibleProperty, "ShouldShowDPBar");
            pageLayout.Children.Add(deliveryPassBar);

            ItemsListView = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                Margin = new Thickness(16, 0),
                BackgroundColor = background,
                HasUnevenRows = true,
                IsGroupingEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.Start,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(ItemsListView, 2);
            ItemsListView.ItemSelected += OnItemSelected;
            ItemsListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "TimeslotsGrouped");
            ItemsListView.GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderCell);
            ItemsListView.ItemTemplate = new DataTemplate(LoadTimeslotCell);
            pageLayout.Children.Add(ItemsListView);

            // Legend
            var legend = new Grid
            {
                Padding = new Thickness(16),
                BackgroundColor = Color.FromHex("#D7D7D6"),
                ColumnSpacing = 16,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(legend, 3);
            legend.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            legend.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            legend.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            legend.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            legend.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            legend.Children.Add(new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Early Unattended",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.FillAndExpand
            }, 0, 0);
            legend.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("EarlyMorning", "Icons/EarlyMorning.png"),
                WidthRequest = 20
            }, 1, 0);

            legend.Children.Add(new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Eco Friendly",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            }, 0, 1);
            legend.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("DeliveryEco", "Icons/DeliveryEco.png"),
                WidthRequest = 20
            }, 1, 1);

            legend.Children.Add(new Label
            {
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "No Alcohol Delivery",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.CenterAndExpand
            }, 0, 2);
            legend.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                Source = PlatformImage("AlcoholUnavailable", "Icons/alcoholUnavailable.png"),
                WidthRequest = 20
            }, 1, 2);

            pageLayout.Children.Add(legend);

            Content = pageLayout;
        }

        static DataTrigger CreateTrigger(Type targetType, BindingBase binding, params Setter[] setters)
        {
            var trigger = new DataTrigger(targetType) { Binding = binding, Value = "true" };
            foreach (var setter in setters)
                trigger.Setters.Add(setter);
            return trigger;
        }

        static ImageSource PlatformImage(string android, string ios)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return android;
                case Device.iOS:
                    return ios;
                default:
                    return null;
            }
        }

        async void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var selectedTimeslot = args.SelectedItem as ExtendedTimeslot;

            if (selectedTimeslot == null)
            {
                return;
            }

            ItemsListView.SelectedItem = null;

            Helpers.TrackEvent("Timeslot Reserved", "Timeslot", selectedTimeslot.Summary.Start.DateTime.ToString("HHmm_dd_MM_yyyy"));
#if DEBUG
            Helpers.TrackState("TSX_" + selectedTimeslot.Summary.DefaultSlotId);
#endif
            var copy = JsonSerializer<Timeslot>.JsonClone(selectedTimeslot.Summary);
            copy.Start.Date = null;
            copy.End.Date = null;
            var popup = new DeliveryTimePopup
            {
                SelectedTimeSlot = copy,
                ConfirmCommand = viewModel.ConfirmTimeslotCommand
            };
            EvdeRioService.Instance.SaveShoppingCartFromPreviousOrder = true;
            await Navigation.PushPopupAsync(popup);
        }

    }

}
