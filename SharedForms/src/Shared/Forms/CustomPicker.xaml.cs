/*
 * Wraps a borderless picker, held in the ComplaintPicker field, in a content view so that another
 * element can open it through a command. The constructor builds the view and creates the command
 * that focuses the inner picker. It then sets the content's binding context to the control itself.
 * Items reach the picker through the ItemsSource setter, which copies the list into both the
 * bindable store and the picker. CurrentPicker exposes the inner picker and can replace it.
 */
using System;
using System.Collections;
using System.Windows.Input;
using SharedForms.Controls;
using Xamarin.Forms;

namespace Shared.Forms
{
    public partial class CustomPicker : ContentView
    {
     

        public static readonly BindableProperty CurrentPickerProperty = BindableProperty.Create("CurrentPicker", typeof(string),
          typeof(BorderlessPicker), default(string), BindingMode.OneWay);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create("ItemSource",
      typeof(IList), typeof(BorderlessPicker), default(IList), BindingMode.Default, propertyChanged: OnItemsSourceChanged);

        private ICommand pickerCommand;
        public ICommand PickerCommand
        {
            get => pickerCommand;
            set
            {
                // Identical commands are skipped, so bindings are not notified when nothing
                // changed.
                if (Equals(this.pickerCommand, value))
                {
                    return;
                }
                this.pickerCommand = value;
                this.OnPropertyChanged(nameof(PickerCommand));
            }
        }

        public BorderlessPicker CurrentPicker
        {
            get => ComplaintPicker;
            set
            {
                if (object.Equals(this.ComplaintPicker, value))
                {
                    return;
                }
                this.ComplaintPicker = value;
                this.OnPropertyChanged(nameof(CurrentPicker));
            }
        }

        /// <summary>
        /// The setter writes both the bindable store and the inner picker, and the getter reads the
        /// bindable store.
        /// </summary>
        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set
            {
                // The same list returns early, so the picker is not reset and no notification
                // fires.
                if (Equals(this.ItemsSource, value))
                {
                    return;
                }
                SetValue(ItemsSourceProperty, value);
                this.CurrentPicker.ItemsSource = value;
                this.OnPropertyChanged(nameof(ItemsSource));
            }
        }

        public CustomPicker()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which creates the picker field; the
            // command does nothing but focus that picker.
            PickerCommand = new Command(() => ComplaintPicker.Focus());
            this.CurrentPicker.SelectedIndexChanged += (s, e) => 
            {
            };
            // Binding the inner content to this control lets the label's PickerCommand binding
            // resolve, while the control keeps the context inherited from the page.
            this.Content.BindingContext = this;
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }
    }
}
