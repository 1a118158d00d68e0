/*
 * Shows a refine screen that lists filter groups, opens an options page for a tapped group or for
 * the sort list, and reports the chosen sort, brand and other filter options through the
 * SelectRefineOptions event. The group and sort lists go to RefineGroupOptionsPage, and this page
 * turns the items' Selected flags back into FilterOption objects in SetupSelectedOptionsState.
 * Each appearance first trims FilterGroups with LoadFilters and then rebuilds the selections.
 * Apply and Clear All rebuild the selections again before they report or redisplay. The page is
 * its own binding context, so its properties raise change notifications for the bound view.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using BELLERIA.Data;
using static BELLERIA.Data.Refine;

using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    public partial class RefinePage : ContentPage
    {
        /// <summary>
        /// LoadFilters always fills this with exactly one inner collection, which holds every group
        /// the page shows.
        /// </summary>
        private ObservableCollection<ObservableCollection<FilterGroup>> _filterGroupsList;

        private FilterOption _selectedSortOption;
        private FilterOption _selectedBrandOption;

        private ICommand _closeCommand;
        private ICommand _clearAllCommand;
        private ICommand _applyCommand;

        /// <summary>
        /// LoadFilters replaces this with a trimmed list, so after the first appearance it is no
        /// longer the list object the caller passed in.
        /// </summary>
        public List<FilterGroup> FilterGroups;
        public List<SortOption> SortOptions;

        /// <summary>
        /// Sort and brand are single choices and may be null. Every other selected item arrives in
        /// the list.
        /// </summary>
        public delegate void OnRefineOptionsSelectedDelegate(FilterOption sortOption, FilterOption brandOption, List<FilterOption> filterOptions);

        public event OnRefineOptionsSelectedDelegate SelectRefineOptions;

        public ObservableCollection<ObservableCollection<FilterGroup>> FilterGroupsList
        {
            get { return _filterGroupsList; }
            set
            {
                // ObservableCollection does not override Equals, so this check skips only the same
                // instance, or null set over null.
                if (Equals(_filterGroupsList, value)) return;
                _filterGroupsList = value;
                OnPropertyChanged(nameof(FilterGroupsList));
            }
        }

        public FilterOption SelectedSortOption
        {
            get { return _selectedSortOption; }
            set
            {
                if (Equals(_selectedSortOption, value)) return;
                _selectedSortOption = value;
                OnPropertyChanged(nameof(SelectedSortOption));
            }
        }

        public FilterOption SelectedBrandOption
        {
            get { return _selectedBrandOption; }
            set
            {
                if (Equals(_selectedBrandOption, value)) return;
                _selectedBrandOption = value;
                OnPropertyChanged(nameof(SelectedBrandOption));
            }
        }

        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                if (Equals(_closeCommand, value)) return;
                _closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }

        public ICommand ClearAllCommand
        {
            get { return _clearAllCommand; }
            set
            {
                if (Equals(_clearAllCommand, value)) return;
                _clearAllCommand = value;
                OnPropertyChanged(nameof(ClearAllCommand));
            }
        }

        public ICommand ApplyCommand
        {
            get { return _applyCommand; }
            set
            {
                if (Equals(_applyCommand, value)) return;
                _applyCommand = value;
                OnPropertyChanged(nameof(ApplyCommand));
            }
        }

        /// <summary>
        /// SetupSelectedOptionsState rebuilds this from the items' Selected flags. Sort and brand
        /// choices never enter it.
        /// </summary>
        private List<FilterOption> SelectedFilterOptions = new List<FilterOption>();


        public RefinePage(List<FilterGroup> filterGroups, List<SortOption> sortOptions)
        {
            InitializeComponent();

            // On iOS, lays the page's content out inside the safe area insets.
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            Title = "Refine";

            FilterGroups = filterGroups;
            SortOptions = sortOptions;

            // The commands are set before BindingContext, so the first binding pass already finds
            // them.
            this.CloseCommand = new Command(CloseRefinePage);
            this.ApplyCommand = new Command(ApplyRefineOptions);
            this.ClearAllCommand = new Command(ClearRefineOptions);

            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // LoadFilters runs first, so the selections are read from the groups the page shows,
            // as on Apply: no department, category or subcategory group, and no group without an id.
            LoadFilters();
            SetupSelectedOptionsState();
        }

        public void LoadFilters()
        {
            Title = "Refine";

            //Filter out "Departments", "Categories", "Subcategories"
            var tempList = new List<FilterGroup>();
            // A null or empty FilterGroups yields an empty list, never null, so later loops over
            // FilterGroups do not throw on it.
            if (FilterGroups != null && FilterGroups.Count > 0)
            {
                foreach (var filterGroup in FilterGroups)
                {
                    // Groups with a null id are dropped here, which keeps the Id.Equals calls in
                    // SetupSelectedOptionsState from throwing.
                    if (filterGroup != null && filterGroup.Id != null)
                    {
                        if (!filterGroup.Id.Equals("departmentFilterGroup") &&
                            !filterGroup.Id.Equals("categoryFilterGroup") &&
                            !filterGroup.Id.Equals("subCategoryFilterGroup"))
                        {
                            tempList.Add(filterGroup);
                        }
                    }
                }
            }
            // The field is replaced at once, while the bound FilterGroupsList only changes later
            // on the main thread.
            FilterGroups = tempList;


            var tempFilterGroupsList = new ObservableCollection<ObservableCollection<FilterGroup>>();
            tempFilterGroupsList.Add(new ObservableCollection<FilterGroup>(FilterGroups));

            // The update is posted, so it runs after this method returns. Setting null first
            // raises a change for an empty source before the new collection arrives. The fresh
            // instance would not be skipped by the setter's check anyway.
            Device.BeginInvokeOnMainThread(()=> {
                FilterGroupsList = null;
                FilterGroupsList = tempFilterGroupsList;
            });
        }

        public void SetupSelectedOptionsState()
        {
            // Brand and filter choices are reset here, but SelectedSortOption is only ever
            // overwritten, so it keeps its previous value when no sort option is flagged.
            // SortOptions must not be null.
            SelectedFilterOptions.Clear();
            SelectedBrandOption = null;

            // If several sort options are flagged, the last one in the list wins.
            foreach (var sortOption in SortOptions)
            {
                if (sortOption.Selected)
                {
                    var filterOption = new FilterOption();
                    filterOption.Id = sortOption.Id;
                    filterOption.Name = sortOption.Name;
                    // The value "SORT" marks this option as the sort choice, since it comes from
                    // no filter group.
                    filterOption.GroupId = "SORT";
                    filterOption.isSelected = true;
                    SelectedSortOption = filterOption;
                }
            }

            foreach (var filterGroup in FilterGroups)
            {
                // Only one brand is kept: if two items are selected, the later one replaces the
                // earlier one.
                if (filterGroup.Id.Equals("brandFilterGroup"))
                {
                    foreach (var filterItem in filterGroup.FilterGroupItems)
                    {
                        if (filterItem.Selected)
                        {
                            var filterOption = new FilterOption();
                            filterOption.Id = filterItem.Id;
                            filterOption.Name = filterItem.Label;
                            filterOption.GroupId = filterGroup.Id;
                            filterOption.isSelected = true;
                            SelectedBrandOption = filterOption;
                        }
                    }
                }
                else
                {
                    foreach (var filterItem in filterGroup.FilterGroupItems)
                    {
                        if (filterItem.Selected)
                        {
                            var filterOption = new FilterOption();
                            filterOption.Id = filterItem.Id;
                            filterOption.Name = filterItem.Label;
                            filterOption.GroupId = filterGroup.Id;
                            filterOption.isSelected = true;
                            // The option is added unless the list already holds an equal one, so
                            // FilterOption's equality decides what counts as a duplicate.
                            if(!SelectedFilterOptions.Contains(filterOption)) SelectedFilterOptions.Add(filterOption);
                        }
                    }
                }
            }
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The as cast yields null for an item that is not a FilterGroup, and that null is
            // passed on to the options page.
            FilterGroup selectedFilterGroup = e.Item as FilterGroup;

            RefineGroupOptionsPage refineGroupOptionsPage = new RefineGroupOptionsPage(selectedFilterGroup);
            FormsHelper.LoadFormsPageAsFragment(refineGroupOptionsPage, null, true);
        }

        private void SortSectionTapped(object sender, EventArgs e)
        {
            // The sort list opens in the same options page, through its other constructor.
            RefineGroupOptionsPage refineGroupOptionsPage = new RefineGroupOptionsPage(SortOptions);
            FormsHelper.LoadFormsPageAsFragment(refineGroupOptionsPage, null, true);
        }

        private void ApplyRefineOptions()
        {
            // The handler gets the page's own list rather than a copy, and that list is cleared on
            // the next appearance or on Clear All. The sort and brand arguments may be null.
            // The choices made on the options pages (their items' flags) are read first: this page
            // does not appear again when an options page over it closes.
            SetupSelectedOptionsState();
            SelectRefineOptions?.Invoke(SelectedSortOption, SelectedBrandOption, SelectedFilterOptions);
        }

        private void ClearRefineOptions()
        {
            // Example: with sort options A, B and C and B flagged, all three are cleared and A is
            // flagged, so SelectedSortOption becomes A with GroupId "SORT". SortOptions must hold
            // at least one item, or the index below throws.
            foreach(var sortOption in SortOptions)
            {
                sortOption.Selected = false;
            }

            SortOptions[0].Selected = true;

            foreach(var filterGroup in FilterGroups)
            {
                foreach(var filterItem in filterGroup.FilterGroupItems)
                {
                    filterItem.Selected = false;
                }
            }

            // Selections are rebuilt first, leaving the brand null and the filter list empty.
            // LoadFilters then posts a fresh collection of the now unflagged groups, so the bound
            // list redraws.
            SetupSelectedOptionsState();
            LoadFilters();
        }

        private void CloseRefinePage()
        {
            // The call is not awaited, so the command returns before the top modal page has been
            // popped.
            this.Navigation.PopModalAsync();
        }
    }
}
