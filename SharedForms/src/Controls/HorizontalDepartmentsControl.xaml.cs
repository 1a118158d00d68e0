/*
 * Shows categories in a horizontal strip. Assigning ItemsSource copies the categories into the
 * bindable layout of the XAML-defined stack layout. The scroll view is shown only when the
 * sequence is not empty.
 */
using System.Collections.Generic;
using System.Linq;
using BELLERIA.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HorizontalDepartmentsControl : ContentView
	{
		/// <summary>
		/// The changed callback, not the CLR setter, drives the layout, so updates that arrive
		/// through bindings also reach it.
		/// </summary>
		public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
			typeof(IEnumerable<Category>),
			typeof(HorizontalDepartmentsControl), null, BindingMode.TwoWay, null, ItemsSourceChanged);

		public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand),
			typeof(System.Windows.Input.ICommand),
			typeof(HorizontalDepartmentsControl), null, BindingMode.TwoWay, null, null);

		public System.Windows.Input.ICommand ClickCommand
		{
			get => (System.Windows.Input.ICommand) GetValue(ClickCommandProperty);
			set
			{
				if (Equals(ClickCommand, value)) return;
				SetValue(ClickCommandProperty, value);
				OnPropertyChanged();
			}
		}

		public IEnumerable<Category> ItemsSource
		{
			get => (IEnumerable<Category>) GetValue(ItemsSourceProperty);
			set
			{
				// Bindings call SetValue directly and skip this setter, so the equality check only
				// applies to assignments made in code.
				if (Equals(ItemsSource, value)) return;
				SetValue(ItemsSourceProperty, value);
				OnPropertyChanged();
			}
		}

		public HorizontalDepartmentsControl()
		{
			InitializeComponent();
		}

		private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if(!(bindable is HorizontalDepartmentsControl control)) return;
			// A null or non-Category value returns early and leaves the previous items and
			// visibility in place.
			if (!(newValue is IEnumerable<Category> categories)) return;
			
			BindableLayout.SetItemsSource(control.DepartmentsStackLayout, categories);
			control.DepartmenstScrollView.IsVisible = categories.Any();
		}
	}
}
