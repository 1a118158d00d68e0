/*
 * Shows a single list of choices on a page that binds to itself: either the items of one filter
 * group or a set of sort options. The constructor used sets the title, the list source and the
 * close command. Tapping a row clears the Selected flag on every entry of the matching collection
 * and marks the tapped one. It then wraps that entry in a new FilterOption and navigates back.
 * OnAppearing pushes the title to the shared toolbar through FormsHelper.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using BELLERIA.Data;
using static BELLERIA.Data.Refine;
using Rg.Plugins.Popup.Services;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefineGroupOptionsPage : ContentPage
    {
        private List<SortOption> _sortOptions;


        public List<SortOption> SortOptions
        {
            get
            {
                return _sortOptions;
            }
            set
            {
                // Assigning the same list again, or null over null, returns early and raises no
                // change notification.
                if (Equals(_sortOptions, value))
                {
                    return;
                }

                _sortOptions = value;
                OnPropertyChanged(nameof(SortOptions));
            }
        }

        private FilterGroup _filterGroup;
        public FilterGroup FilterGroup
        {
            get
            {
                return _filterGroup;
            }
            set
            {
                if (Equals(_filterGroup, value))
                {
                    return;
                }

                _filterGroup = value;
                OnPropertyChanged(nameof(FilterGroup));
            }
        }

        private IEnumerable _listViewSource;
        public IEnumerable ListViewSource
        {
            get
            {
                return _listViewSource;
            }
            set
            {
                if (Equals(_listViewSource, value))
                {
                    return;
                }

                _listViewSource = value;
                OnPropertyChanged(nameof(ListViewSource));
            }
        }

        
        private ICommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return _closeCommand;
            }
            set
            {
                if (Equals(_closeCommand, value))
                {
                    return;
                }

                _closeCommand = value;
                OnPropertyChanged("CloseCommand");
            }
        }


        public RefineGroupOptionsPage(FilterGroup filterGroup)
        {
            InitializeComponent();

            // Set nav bar back button to appear
            NavigationPage.SetHasBackButton(this, true);

            // The group must not be null, since the title is read from FilterGroup.Name on the
            // next line.
            this.FilterGroup = filterGroup;
            this.Title = FilterGroup.Name;
            this.ListViewSource = FilterGroup.FilterGroupItems;
            this.CloseCommand = new Command(ClosePage);

            // Bindings on this page resolve against its own properties, such as ListViewSource and
            // CloseCommand.
            this.BindingContext = this;
         }

        public RefineGroupOptionsPage(List<SortOption> sortOptions)
        {
            InitializeComponent();

            // Set nav bar back button to not appear
            NavigationPage.SetHasBackButton(this, false);
            
            // This constructor leaves FilterGroup null, so only SortOption rows can reach the tap
            // handler's sort branch.
            this.SortOptions = sortOptions;
            this.Title = "SORT BY";
            this.ListViewSource = SortOptions;
            this.CloseCommand = new Command(ClosePage);

            this.BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The title is fixed in the constructor, so each reappearance shows either the group
            // name or "SORT BY" in the toolbar.
            FormsHelper.SetToolbarTitle(Title);
        }


        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The runtime type of the tapped item picks which collection is reset. An item of any
            // other type does nothing and the page stays open.
            if (e.Item is FilterGroupItem)
            {
                foreach (var gi in FilterGroup.FilterGroupItems)
                {
                    gi.Selected = false;
                }

                FilterGroupItem filterGroupItem = e.Item as FilterGroupItem;
                filterGroupItem.Selected = true;

                var item = new FilterOption();
                item.Id = (filterGroupItem.Id);
                item.Name = (filterGroupItem.Label);
                // The option is tied to the filter group's Id, while sort choices use the fixed
                // group "SORT" instead.
                item.GroupId = (FilterGroup.Id);
                UpdateSelectedOption(item);
            }
            else if (e.Item is SortOption)
            {
                foreach (var gi in SortOptions)
                {
                    gi.Selected = false;
                }

                SortOption sortOption;
                sortOption = e.Item as SortOption;
                sortOption.Selected = true;

                var item = new FilterOption();
                item.Id = (sortOption.Id);
                item.Name = (sortOption.Name);
                item.GroupId = ("SORT");
                UpdateSelectedOption(item);
            }
        }

        public void UpdateSelectedOption(FilterOption selectedOption)
        {
            // Every tap that reaches this method closes the page straight after marking the
            // option.
            selectedOption.isSelected = true;
            ClosePage();
        }

        private void ClosePage()
        {
            // CloseCommand and the tap path both end here, so both leave the page through the same
            // NavigateBack call.
            FormsHelper.NavigateBack(false, false, true, null);
        }
    }
}
