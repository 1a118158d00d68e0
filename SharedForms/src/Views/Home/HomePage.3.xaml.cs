/*
 * Builds the home page in code: an order header over a left list, and a right list shown only on
 * non-phone devices, with header values bound to the page and list data to the binding context.
 */
using System;
using EvdeRio.IOS.Forms;
using SharedForms.Converters;
using SharedForms.Views.MakeItAgain;
using Xamarin.Forms;

namespace SharedForms.Views.Home
{
    public partial class HomePage : ContentPage
    {
        private HomePage page;
        private CollectionView cv;
        private Label SecondLabelHeader;
        private CollectionView cvr;

        private void OrderDeliveryLinkTapped(object sender, EventArgs e)
        {
            // Only delivery pass orders from non-subscribers open the upgrade popup; any other tap
            // does nothing.
            if (DataContext.OrderCategory == OrderCategory.DLVPASS && DataContext.IsDeliveryPassSubscriber == false) 
            {
                var parms = new Tuple<int, int, string, string, string, bool>(1, 0, null, null, null, false);
                Env.AppCommands.ExecutePopupCommand(PopupCommand.ShowUpgradeDLVPasses, parms);
            }
        }

        private void InitializeComponent()
        {
            var refreshColor = Color.FromRgb(64, 130, 69);
            var footerColor = Color.FromRgb(240, 240, 240);

            // Header labels
            var firstLabelHeader = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                TextColor = Color.White
            };
            firstLabelHeader.SetBinding(Label.TextProperty, new Binding("FirstLabelHeaderText", source: this));
            Grid.SetRow(firstLabelHeader, 0);
            Grid.SetColumn(firstLabelHeader, 0);

            SecondLabelHeader = new Label
            {
                FontSize = 14,
                TextColor = Color.White
            };
            SecondLabelHeader.SetBinding(Label.TextProperty, new Binding("SecondLabelHeaderText", source: this));
            Grid.SetRow(SecondLabelHeader, 1);
            Grid.SetColumn(SecondLabelHeader, 0);
            var orderDeliveryTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            orderDeliveryTap.Tapped += OrderDeliveryLinkTapped;
            SecondLabelHeader.GestureRecognizers.Add(orderDeliveryTap);

            // Single header button
            var singleHeaderButton = new Button
            {
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HeightRequest = 28,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            singleHeaderButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding("SingleButtonHeaderBackgroundColor", source: this));
            singleHeaderButton.SetBinding(Button.CommandProperty, new Binding("SingleHeaderButtonCommand", source: this));
            singleHeaderButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("SingleButtonHeaderVisibility", source: this));
            singleHeaderButton.SetBinding(Button.TextProperty, new Binding("SingleButtonHeaderText", source: this));
            Grid.SetRowSpan(singleHeaderButton, 2);
            Grid.SetColumn(singleHeaderButton, 1);

            // Track / Modify buttons
            var trackButton = new Button
            {
                BackgroundColor = Color.Transparent,
                BorderColor = Color.White,
                BorderWidth = 1,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HeightRequest = 28,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Track",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            trackButton.SetBinding(Button.CommandProperty, new Binding("TrackOrderCommand", source: this));
            Grid.SetColumn(trackButton, 0);

            var modifyButton = new Button
            {
                BackgroundColor = Color.FromRgb(246, 129, 57),
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                HeightRequest = 28,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Modify",
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center
            };
            modifyButton.SetBinding(Button.CommandProperty, new Binding("ModifyOrderCommand", source: this));
            Grid.SetColumn(modifyButton, 1);

            var doubleButtonHeader = new Grid
            {
                ColumnSpacing = 10,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            doubleButtonHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("DoubleButtonHeaderVisibility", source: this));
            Grid.SetRowSpan(doubleButtonHeader, 2);
            Grid.SetColumn(doubleButtonHeader, 1);
            doubleButtonHeader.Children.Add(trackButton);
            doubleButtonHeader.Children.Add(modifyButton);

            // Order header
            var orderHeader = new Grid
            {
                Padding = new Thickness(15),
                BackgroundColor = Color.FromRgb(102, 102, 102),
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            orderHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("OrderHeaderControlVisibility", source: this));
            orderHeader.Children.Add(firstLabelHeader);
            orderHeader.Children.Add(SecondLabelHeader);
            orderHeader.Children.Add(singleHeaderButton);
            orderHeader.Children.Add(doubleButtonHeader);

            var leftHeader = new StackLayout { Spacing = 0 };
            leftHeader.Children.Add(orderHeader);
            leftHeader.Children.Add(new StackLayout { HeightRequest = 0.1 });

            // Left column
            cv = new CollectionView
            {
                BackgroundColor = Color.White,
                Header = leftHeader,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) { Span = 1 },
                Footer = new StackLayout { BackgroundColor = footerColor }
            };
            cv.SetBinding(ItemsView.ItemsSourceProperty, new Binding("HomeDetailLeftSections"));

            var leftRefreshView = new RefreshView
            {
                RefreshColor = refreshColor,
                Content = cv
            };
            leftRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
            leftRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
            Grid.SetColumn(leftRefreshView, 0);
            Grid.SetColumnSpan(leftRefreshView, Device.Idiom == TargetIdiom.Phone ? 2 : 1);

            // Right column
            cvr = new CollectionView
            {
                BackgroundColor = Color.White,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical) { Span = 1 },
                Footer = new StackLayout { BackgroundColor = footerColor, HeightRequest = 20 }
            };
            cvr.SetBinding(ItemsView.ItemsSourceProperty, new Binding("HomeDetailRightSections"));

            var rightRefreshView = new RefreshView
            {
                IsVisible = Device.Idiom != TargetIdiom.Phone,
                RefreshColor = refreshColor,
                Content = cvr
            };
            rightRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshRightColumnCommand"));
            rightRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshingRightColumn"));
            Grid.SetColumn(rightRefreshView, 1);

            var columns = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) }
                }
            };
            Grid.SetRow(columns, 0);
            columns.Children.Add(leftRefreshView);
            columns.Children.Add(rightRefreshView);

            var root = new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            root.Children.Add(columns);

            // Page
            page = this;
            var nameScope = Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("page", this);
            if (StyleId == null) StyleId = "page";
            nameScope.RegisterName("cv", cv);
            if (cv.StyleId == null) cv.StyleId = "cv";
            nameScope.RegisterName("SecondLabelHeader", SecondLabelHeader);
            if (SecondLabelHeader.StyleId == null) SecondLabelHeader.StyleId = "SecondLabelHeader";
            nameScope.RegisterName("cvr", cvr);
            if (cvr.StyleId == null) cvr.StyleId = "cvr";

            Resources = new ResourceDictionary();
            Resources.Add("inverseBooleanConverter", new InverseBooleanConverter());
            Resources.Add("toUpperTextConverter", new ToUpperTextConverter());
            NavigationPage.SetHasNavigationBar(this, false);

            Content = root;
        }
    }
}
