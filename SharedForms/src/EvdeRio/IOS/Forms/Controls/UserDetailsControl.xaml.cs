/*
 * Shows a user's name, address, phone and delivery instructions, with the instructions hidden
 * behind a see-more button. The four strings are bindable properties that bind two-way by default
 * and start empty. Calling SeeMore hides the button. Through the IsSeeMoreButtonVisible setter,
 * that also raises a change for IsDeliveryInstructionVisible, which is computed from the button
 * flag and Instructions.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdeRio.IOS.Forms.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserDetailsControl : ContentView
    {
        private ICommand _seeMoreCommand;

        /// <summary>
        /// Has the shape of a XAML event handler and ignores both arguments. It goes through the
        /// property setter so both visibility notifications fire.
        /// </summary>
        public void SeeMore(object sender, EventArgs e)
        {
            IsSeeMoreButtonVisible = false;
        }

        /// <summary>
        /// Raises a change only when a different command instance is assigned.
        /// </summary>
        public ICommand SeeMoreCommand
        {
            get => _seeMoreCommand;
            set
            {
                if (Equals(_seeMoreCommand, value)) return;
                _seeMoreCommand = value;
                OnPropertyChanged();
            }
        }

        public UserDetailsControl()
        {
            this.InitializeComponent();
            // Starts with the button shown, so the instructions stay hidden until SeeMore runs.
            this.IsSeeMoreButtonVisible = true;
        }
        /// <summary>
        /// Computed on each read: true only when Instructions is non-empty and the button is
        /// hidden. For example, with Instructions "x" it is false while the button shows and true
        /// after SeeMore.
        /// </summary>
        public bool IsDeliveryInstructionVisible
        {
            get
            {
                if (!string.IsNullOrEmpty(GetValue(InstructionsProperty) as string) && !IsSeeMoreButtonVisible) return true;
                else return false;
            }
            set
            {
                // Nothing is stored; a value equal to the computed one returns early, and any
                // other value only raises a notification.
                if (IsDeliveryInstructionVisible == value) return;

                OnPropertyChanged();
            }
        }

        private bool _isSeeMoreButtonVisible;
        public bool IsSeeMoreButtonVisible
        {
            get => _isSeeMoreButtonVisible;
            set
            {
                if (_isSeeMoreButtonVisible == value) return;
                _isSeeMoreButtonVisible = value;

                OnPropertyChanged();
                // The derived visibility depends on this flag, so its binding must be told to
                // re-read.
                OnPropertyChanged(nameof(IsDeliveryInstructionVisible));
            }
        }

        /// <summary>
        /// Two-way by default, with an empty-string default value.
        /// </summary>
        public static readonly BindableProperty NameProperty = BindableProperty.Create("Name", typeof(string), typeof(UserDetailsControl), string.Empty, BindingMode.TwoWay, null, null, null);

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set
            {
                // The ordinal comparison skips both the store and the notification when the text
                // is unchanged.
                if (string.Equals(Name, value, StringComparison.Ordinal)) return;
                SetValue(NameProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty AddressProperty = BindableProperty.Create("Address", typeof(string), typeof(UserDetailsControl), string.Empty, BindingMode.TwoWay, null, null, null);

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set
            {
                if (string.Equals(Address, value, StringComparison.Ordinal)) return;
                SetValue(AddressProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty InstructionsProperty = BindableProperty.Create("Instructions", typeof(string), typeof(UserDetailsControl), string.Empty, BindingMode.TwoWay, null, null, null);

        public string Instructions
        {
            get => (string)GetValue(InstructionsProperty);
            set
            {
                if (string.Equals(Instructions, value, StringComparison.Ordinal)) return;
                SetValue(InstructionsProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty PhoneProperty = BindableProperty.Create("Phone", typeof(string), typeof(UserDetailsControl), string.Empty, BindingMode.TwoWay, null, null, null);

        public string Phone
        {
            get => (string)GetValue(PhoneProperty);
            set
            {
                if (string.Equals(Phone, value, StringComparison.Ordinal)) return;
                SetValue(PhoneProperty, value);
                OnPropertyChanged();
            }
        }
    }
}
