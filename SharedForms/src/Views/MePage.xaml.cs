/*
 * Runs the "Me" settings page by creating a MeViewModel, binding it to the page and sending list
 * taps to its topic navigation. On tablets, changes to the express context or the current address
 * reload products on a background task. Each time the page appears it logs a page view and fills
 * the navigation groups or products only if they are empty. Leaving the page clears the featured
 * product set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SharedForms.Controls;
using SharedForms.Models;
using SharedForms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SharedForms.Views
{
	public partial class MePage : ContentPage
	{
		MeViewModel _viewModel;

		#region Segment - Anaytics
		public string AnalyticsTitle;
		public string AnalyticsChannel;
		public string AnalyticsLocation;
		#endregion

		public MePage()
		{
			InitializeComponent();

			Title = "Me";
			NavigationPage.SetBackButtonTitle(this, "");

			BELLERIA.Data.ExpressService.Instance.OnExpressContextUpdated += async (enabled) =>
			{
				if (Device.Idiom == TargetIdiom.Tablet)
				{
					await Task.Run(() => _viewModel?.SetupProductsAsync());
				}
			};

			BELLERIA.Data.AddressService.Instance.CurrentAddressChanged += async () =>
			{
				if (Device.Idiom == TargetIdiom.Tablet)
				{
					await Task.Run(() => _viewModel?.SetupProductsAsync());
				}
			};

			_viewModel = new MeViewModel(Navigation);
			MeItemsList.ItemTapped += OnTopicTapped;
			BindingContext = _viewModel;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			#region Segment - Analytics
			AnalyticsTitle = null;
			AnalyticsChannel = "Tablet Me";
			AnalyticsLocation = "Me";
			BELLERIA.Data.AnalyticsService.PageView("Me", "My Settings");
			#endregion

			var tasks = new List<Task>();
			if(_viewModel != null)
			{
				// Groups are built only when null or empty, so coming back to the page keeps the
				// existing list.
				if(_viewModel.Groups == null || _viewModel.Groups?.Count < 1)
				{
					// Built here, on the UI thread: the list follows each change of its groups.
					_viewModel.SetupNavigationAsync();
				}

				// The load is skipped while one is already running, so repeated appearances don't
				// start overlapping product loads.
				if((_viewModel.ProductsList == null || _viewModel.ProductsList?.Count < 1) && !_viewModel.LoadingProducts)
				{
					tasks.Add(Task.Run(() => _viewModel.SetupProductsAsync()));
				}
			}
			Task.WhenAll(tasks);
		}

		protected override void OnDisappearing()
		{
			BELLERIA.Data.HookLogicHelper.instance.featuredProductSet?.Clear();
			base.OnDisappearing();
		}

		#region Datatemplate Functions
		void OnTopicTapped(object sender, ItemTappedEventArgs e)
		{
			if (e.Item == null)
				return;

			// Unselect tapped grey background
			((ListView)sender).SelectedItem = null;

			// The cast expects the list to be bound to string topics, and any other item type
			// throws here.
			string selectedItem = (string)e.Item;
			_viewModel.NavigateToTopicAsync(selectedItem);
		}
		#endregion
	}
}
