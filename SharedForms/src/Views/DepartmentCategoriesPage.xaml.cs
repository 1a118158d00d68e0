/*
 * Shows categories grouped under section headings, with its own back command. The caller sets
 * Subcategories before the page appears, and each OnAppearing rebuilds GroupedCategories from it.
 * Because the page is its own binding context, the XAML sees each change through the property
 * setters. Selecting a row clears the selection and passes the category to FormsHelper to show its
 * products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.Views
{
	public partial class DepartmentCategoriesPage
    {
        private string _navigationBarTitle;
		private List<Category>  _subcategories;
        private List<GroupedCategoriesModel> _groupedCategories;
        

        public string NavigationBarTitle
        {
            get => _navigationBarTitle;
            set
            {
                // Ordinal comparison skips the notification when the title text is unchanged.
                if (string.Equals(_navigationBarTitle, value, StringComparison.Ordinal))
                    return;
                _navigationBarTitle = value;
                OnPropertyChanged(nameof(NavigationBarTitle));
            }
        }

        private ICommand _backButtonClickCommand;
        public ICommand BackButtonClickCommand
        {
            get => _backButtonClickCommand;
            set
            {
                if (Equals(_backButtonClickCommand, value)) return;
                _backButtonClickCommand = value;
                OnPropertyChanged(nameof(BackButtonClickCommand));
            }
        }
        
        public List<Category> Subcategories
        {
            get => _subcategories;
            set
            {
                // Equals compares list references here, so changing the current list in place and
                // assigning it again raises no notification.
                if (Equals(_subcategories, value)) return;
                _subcategories = value;
                OnPropertyChanged(nameof(Subcategories));
            }
        }
        
        public List<GroupedCategoriesModel> GroupedCategories
        {
            get => _groupedCategories;
            set
            {
                if (Equals(_groupedCategories, value)) return;
                _groupedCategories = value;
                OnPropertyChanged(nameof(GroupedCategories));
            }
        }
	    public DepartmentCategoriesPage()
		{
			InitializeComponent();
            // The built-in back button is hidden, and the command below pops the page instead.
            NavigationPage.SetHasBackButton(this, false);
            BackButtonClickCommand = new Command(async () =>
            {
                await Navigation.PopAsync();
            });
            
            BindingContext = this;
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();
            var list = new List<GroupedCategoriesModel>();
            // Subcategories must be set before the page appears, or Select throws on null.
            // Distinct keeps first-seen order: sections A, B, A give group A with both A items,
            // then group B.
            var sections = Subcategories.Select(c => c.SectionName).Distinct().ToList();
            foreach (var sectionName in sections)
            {
                var group = new GroupedCategoriesModel {Heading = sectionName};
                group.AddRange(Subcategories.Where(c => c.SectionName == sectionName));
                list.Add(group);
            }
            GroupedCategories = list;
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
	    {
	        var category = e.SelectedItem as Category;
	        // Clearing the selection below raises this event again with a null item, and this
	        // check ends that call.
	        if (category == null) return;
	        // Clearing the selection lets the same row be tapped again.
	        ItemsListView.SelectedItem = null;
	        FormsHelper.ShowProductsByCategory(category);
	    }

    }

}
