/*
 * Wraps a borderless text entry with a label beneath it that serves as a caption while text is
 * present and as an error message after focus leaves. Most properties read and write the inner
 * entry or label directly, while Text, IsPassword and ValidationMode are kept in bindable
 * properties. On each edit the label shows the placeholder in green depending on ValidationMode.
 * On unfocus Validator checks Text and sets errorMessage as it goes, which the handler then shows
 * in red. A valid five-digit zip also makes Validator build an IsZipValid, which starts an
 * asynchronous city and state lookup.
 */
using System;
using System.Text.RegularExpressions;
using BELLERIA.Data;
using Xamarin.Forms;

namespace SharedForms.Controls
{
    public partial class ValidationEntry : ContentView
    {
        #region BindableProperties
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(
            nameof(ErrorMessage), typeof(string), typeof(Entry), null, BindingMode.TwoWay);
        /// <summary>
        /// Validator overwrites this for each mode it checks, so the initial "Required" is only
        /// shown if empty input fails before any mode has set a message.
        /// </summary>
        string errorMessage = "Required";
        public string ErrorMessage
        {
            get => errorMessage;
            set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                    return;

                // Writes the new text straight to the label; the errorMessage field, which the
                // unfocus handler reads, is left as it is.
                ErrorLabel.Text = value;
                OnPropertyChanged();
            }
        }
        public static BindableProperty IsPasswordProperty = BindableProperty.Create(
            nameof(IsPassword), typeof(bool), typeof(ValidationEntry), false, BindingMode.OneWay,
            propertyChanged: (BindableObject bindable, Object oldVal, Object newVal) =>
            {
                // Pushes each new value to the inner entry, so setting IsPassword from XAML or a
                // binding masks the typed characters.
                ValidationEntry n = (ValidationEntry)bindable;
                n.CurrentEntry.IsPassword = (bool)newVal;
            });
        /// <summary>
        /// Validator assigns a new instance after each five-digit numeric zip passes; IsZipValid
        /// does not override Equals, so the check only skips reassigning the same instance.
        /// </summary>
        private IsZipValid _zipData;
        public IsZipValid zipData
        {
            get => _zipData;
            set
            {
                if (object.Equals(_zipData, value))
                    return;

                _zipData = value;
                OnPropertyChanged();
            }
        }
        public bool IsPassword
        {
            get => (bool)GetValue(IsPasswordProperty);
            set
            {
                if (IsPassword == value)
                    return;

                SetValue(IsPasswordProperty, value);
                OnPropertyChanged();
            }
        }
        public static BindableProperty ValidationModeProperty = BindableProperty.Create(
            nameof(ValidationMode), typeof(ValidationModes), typeof(Entry), ValidationModes.None, BindingMode.TwoWay);

        public ValidationModes ValidationMode
        {
            get => (ValidationModes)GetValue(ValidationModeProperty);
            set
            {
                if (ValidationMode == value)
                    return;

                SetValue(ValidationModeProperty, value);
                OnPropertyChanged();
            }
        }
        public static BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(Entry), null, BindingMode.TwoWay);
        public string Text
        {
            // A null stored value reads as an empty string, so the handlers can take Text.Length
            // without a null check.
            get => (string)GetValue(TextProperty) ?? "";
            set
            {
                if (string.Equals(Text, value, StringComparison.Ordinal))
                    return;

                SetValue(TextProperty, value);
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EntryPlaceHolderProperty = BindableProperty.Create(
            nameof(Placeholder), typeof(string), typeof(Entry), null, BindingMode.TwoWay);
        public string Placeholder
        {
            get => CurrentEntry.Placeholder;
            set
            {
                if (string.Equals(Placeholder, value, StringComparison.Ordinal))
                    return;

                CurrentEntry.Placeholder = value;
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EntryErrorProperty = BindableProperty.Create(
            nameof(ErrorLabelProperty), typeof(string), typeof(Label), null, BindingMode.TwoWay);

        public Label ErrorLabelProperty
        {
            get => ErrorLabel;
            set
            {
                if (object.Equals(ErrorLabel, value))
                    return;


                ErrorLabel = value;
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty EntryKeyboardProperty = BindableProperty.Create(
            nameof(Keyboard), typeof(string), typeof(Entry), null, BindingMode.OneWay);

        public Keyboard Keyboard
        {
            get => CurrentEntry.Keyboard;
            set
            {
                if (object.Equals(Keyboard, value))
                    return;

                CurrentEntry.Keyboard = value;
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty UnderlineProperty = BindableProperty.Create(
            nameof(Underline), typeof(bool), typeof(BoxView), false, BindingMode.OneWay);

        public bool Underline
        {
            // The underline view's visibility holds the value; there is no equality check, so
            // every assignment raises PropertyChanged.
            get => underLine.IsVisible;
            set
            {
                underLine.IsVisible = value;
                OnPropertyChanged();
            }
        }

        public static readonly BindableProperty TextEntryProperty = BindableProperty.Create(
            nameof(TextEntry), typeof(string), typeof(Entry), null, BindingMode.OneWay);

        public BorderlessEntry TextEntry
        {
            get => CurrentEntry;
            set
            {
                if (object.Equals(CurrentEntry, value))
                    return;

                // Placeholder, Keyboard and ClearButton all read from the inner entry, so
                // replacing it raises a change for each of them as well as for TextEntry.
                CurrentEntry = value;
                OnPropertyChanged(nameof(Placeholder));
                OnPropertyChanged(nameof(Keyboard));
                OnPropertyChanged(nameof(ClearButton));
                OnPropertyChanged(nameof(TextEntry));
            }
        }

        public static readonly BindableProperty ClearButtonPropoerty = BindableProperty.Create(
            nameof(ClearButton), typeof(string), typeof(Entry), null, BindingMode.OneWay);

        public ClearButtonVisibility ClearButton
        {
            get => CurrentEntry.ClearButtonVisibility;
            set
            {
                if (ClearButton == value)
                    return;

                CurrentEntry.ClearButtonVisibility = value;
                OnPropertyChanged();
            }
        }
        #endregion
        public ValidationEntry()
        {
            InitializeComponent();

            // Bindings declared on the inner entry resolve against this control's properties.
            CurrentEntry.BindingContext = this;

            // Runs on every edit and only adjusts the label; no validation happens here.
            CurrentEntry.TextChanged += async (sender, e) =>
             {
                 switch (ValidationMode)
                 {
                     case ValidationModes.IsZip:
                         // Any text turns the placeholder into a green caption; over five
                         // characters, Text is replaced with the entry's first five, so "123456"
                         // becomes "12345".
                         if (Text.Length > 0)
                         {
                             ErrorLabel.Text = CurrentEntry.Placeholder;
                             ErrorLabel.TextColor = Color.FromHex("408244");
                             ErrorLabel.IsVisible = true;
                             if (Text.Length > 5)
                             {
                                 Text = CurrentEntry.Text.Substring(0, 5);
                             }
                         }
                         else
                         {
                             // Empty text makes the caption transparent without changing
                             // IsVisible.
                             ErrorLabel.TextColor = Color.Transparent;
                         }
                         break;

                     // Phone input gets no caption changes while typing.
                     case ValidationModes.IsPhone:
                         break;

                     default:
                         // Other modes show the green caption when there is text and hide the
                         // label completely when there is none.
                         if (CurrentEntry.Text.Length > 0)
                         {
                             ErrorLabel.IsVisible = true;
                             ErrorLabel.Text = CurrentEntry.Placeholder;
                             ErrorLabel.TextColor = Color.FromHex("408244");
                         }
                         else
                         {
                             ErrorLabel.IsVisible = false;
                             ErrorLabel.TextColor = Color.Transparent;
                         }
                         break;

                 }
             };
            CurrentEntry.Unfocused += (sender, e) =>
            {
                // Validator must run before errorMessage is read, because it sets the message for
                // the current mode.
                if (!Validator(ValidationMode, Text))
                {
                    
                    ErrorLabel.TextColor = Color.Red;
                    ErrorLabel.Text = errorMessage;
                    ErrorLabel.IsVisible = true;
                }
                else
                {
                    // A passing value shows the placeholder as a grey caption; passing empty text,
                    // as with mode None, leaves the label as the edit handler set it.
                    if(Text.Length > 0)
                    {
                        ErrorLabel.IsVisible = true;
                        ErrorLabel.Text = CurrentEntry.Placeholder;
                        ErrorLabel.TextColor = Color.FromHex("#666");
                    }
                }
            };
        }
        /// <summary>
        /// None passes any input, and in every other mode null or empty text fails before the
        /// switch without changing errorMessage. Each mode case sets its message whether or not the
        /// check passes.
        /// </summary>
        public bool Validator(ValidationModes mode, string textToValidate)
        {
            if (mode == ValidationModes.None) return true;

            if (String.IsNullOrEmpty(textToValidate))
                return false;

            switch (mode)
            {
                case ValidationModes.IsEmail:
                    var emailResult = Regex.IsMatch(textToValidate, @"^[a-zA-Z0-9_.+-]+@[a-zA-Z0-9-]+\.[a-zA-Z0-9-.]+$");
                    errorMessage = "Incomplete e-mail address";
                    return emailResult;
                case ValidationModes.IsPhone:
                    // Accepts only the exact form "(000) 000-0000", with a single space after the
                    // closing parenthesis.
                    var phoneResult = Regex.IsMatch(textToValidate, @"^\(\d\d\d\) \d\d\d-\d\d\d\d$");
                    errorMessage = "Incomplete phone number (U.S. Only)";
                    return phoneResult;
                case ValidationModes.IsRequired:
                    // Empty text has already returned false above, so this is always true here and
                    // the case mainly sets the message.
                    var requiredResult = (textToValidate.Length > 0);
                    errorMessage = "Required";
                    return requiredResult;
                case ValidationModes.IsZip:
                    // Five characters that parse as an int pass: "12345" returns true and sets
                    // zipData, "1234a" fails with "Invalid Zip Code", and any other length returns
                    // false with the previous message kept.
                    if (textToValidate.Length == 5)
                    {
                        int zip;
                        var zipResult = int.TryParse(textToValidate, out zip);
                        errorMessage = "Invalid Zip Code";
                        if (zipResult)
                        {
                            this.zipData = new IsZipValid(zip.ToString());
                        }
                        return zipResult;
                    }
                    return false;

                default:
                    return true;
            }
        }
        /// <summary>
        /// None is declared last, so default(ValidationModes) is IsRequired; the bindable property
        /// sets None as its default explicitly.
        /// </summary>
        public enum ValidationModes
        {
            IsRequired,
            IsEmail,
            IsPhone,
            IsZip,
            None
        }

        /// <summary>
        /// A five-character numeric string starts a lookup that fills CityStateInfo once
        /// GeocodeService.GetAddressByZip completes; the constructor returns before that.
        /// </summary>
        public class IsZipValid
        {
            CountryCityState CityStateInfo;
            public string City { get; set; }
            public string State { get; set; }

            public IsZipValid(string zip)
            {
                int intZip;
                if(zip.Length == 5 && int.TryParse(zip, out intZip))
                {
                    GetCountryCityState(zip);
                }
            }

            /// <summary>
            /// Being async void, it cannot be awaited by the constructor; CityStateInfo stays null
            /// until the awaited call finishes.
            /// </summary>
            async void GetCountryCityState(string zip)
            {
                CityStateInfo = await GeocodeService.GetAddressByZip(zip);
            }
        }

    }
}
