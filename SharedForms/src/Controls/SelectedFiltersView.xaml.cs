/*
 * Shows a bindable collection of selected filter options and turns taps into events: one to remove
 * a single option and one to clear all of them. The view does not change the collection itself;
 * subscribers to the events must do that.
 */
using static BELLERIA.Data.Refine;
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace SharedForms.Controls
{
  public partial class SelectedFiltersView : ContentView
  {
    public delegate void RemoveFilterDelegate(FilterOption filterOption);
    public delegate void ClearAllFiltersDelegate();

    public event RemoveFilterDelegate RemoveFilter;
    public event ClearAllFiltersDelegate ClearAllFilters;

    /// <summary>
    /// Binds two-way by default and starts as null until a collection is bound.
    /// </summary>
    public static readonly BindableProperty SelectedFiltersProperty =
      BindableProperty.Create("SelectedFilters", typeof(ObservableCollection<FilterOption>), typeof(SelectedFiltersView), null, BindingMode.TwoWay);

    public ObservableCollection<FilterOption> SelectedFilters
    {
      get => (ObservableCollection<FilterOption>)GetValue(SelectedFiltersProperty);
      set
      {
        // Assigning the current collection again returns early, so no change notification is
        // raised.
        if (Equals(SelectedFilters, value))
          return;

        SetValue(SelectedFiltersProperty, value);
        OnPropertyChanged("SelectedFilters");
      }
    }

    public SelectedFiltersView()
    {
      InitializeComponent();
    }

    void RemoveFilterTapped(object sender, EventArgs e)
    {
      var filterOptionsLayout = sender as StackLayout;
      // Each tappable StackLayout carries the FilterOption it displays as its BindingContext, so
      // that option is the one passed to subscribers.
      var filterOption = filterOptionsLayout.BindingContext as FilterOption;
      // With no subscribers, the tap does nothing.
      RemoveFilter?.Invoke(filterOption); 
    }

    void ClearAllFiltersTapped(object sender, EventArgs e)
    {
      ClearAllFilters?.Invoke(); 
    }
  }
}
