/*
 * Wires the view model's commands to navigation and tab switching, sends analytics when the page
 * is built, and loads products each time it appears. While visible, it updates the view model's
 * row count on display changes. On leaving, it detaches that handler and clears a shared
 * featured-product set.
 */
using System;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyItemsPage : ContentPage
    {
        public MyItemsViewModel myItemsViewModel = new MyItemsViewModel();
        public string AnalyticsChannel, AnalyticsLocation, AnalyticsTitle;
        public MyItemsPage()
        {
            InitializeComponent();

            // The view model gets this page's navigation stack and page reference.
            myItemsViewModel.Navigation = Navigation;
            myItemsViewModel.contentPage = this;

            myItemsViewModel.FilterClickCommand = new Command<Category>(OnFilterClick);

            myItemsViewModel.BackButtonClickCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });

            myItemsViewModel.StartShoppingCommand = new Command(() =>
            {
                FormsHelper.SwitchToTab(GlobalTabSection.Shop);
            });

            // Back navigation is left to BackButtonClickCommand, which pops this page.
            NavigationPage.SetHasBackButton(this, false);


            AnalyticsService.PageView("My Items", GlobalTabSection.MyStore.ToString());

            // Runs before LoadProductsAsync in OnAppearing, so impressions are only sent if the
            // view model already holds products when constructed.
            if (myItemsViewModel.Products?.Count > 0)
            {
                AnalyticsTitle = null;
                AnalyticsChannel = "reorder";
                AnalyticsLocation = "top_items";
                AnalyticsService.TrackMultipleProductsImpression(myItemsViewModel.Products, AnalyticsChannel, AnalyticsLocation, AnalyticsTitle);
            }

            BindingContext = myItemsViewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Paired with the removal in OnDisappearing, so the handler stays attached once per
            // visible period.
            DeviceDisplay.MainDisplayInfoChanged += myItemsViewModel.SetRowCount;

            await myItemsViewModel.LoadProductsAsync();

            // False when Products is null or empty after loading.
            myItemsViewModel.HasItems = myItemsViewModel.Products != null && myItemsViewModel.Products.Count > 0;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            HookLogicHelper.instance.featuredProductSet?.Clear();

            DeviceDisplay.MainDisplayInfoChanged -= myItemsViewModel.SetRowCount;
        }

        private void OnFilterClick(Category category)
        {
            // The chosen category's Name becomes the new page's title.
            var categoriesPage = new MyItemsForDepartmentPage() { SelectedCategory = category, Title = category.Name };
            FormsHelper.LoadFormsPageAsFragment(categoriesPage);
        }
    }
}
