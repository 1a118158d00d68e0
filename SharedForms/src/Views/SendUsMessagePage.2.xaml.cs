/*
 * Builds a contact form page entirely in code and binds its inputs to a SendUsMessageViewModel
 * created in the constructor. The constructor builds the view tree, fills the picker sources and
 * subscribes to two MessagingCenter messages. On either message, the top popup is closed and a
 * success or error dialog is shown on the main thread. Static factory helpers make bordered frames
 * whose color, padding and margin change through data triggers bound to the view model's error
 * strings and IsLoggedIn flag. Focus handlers report which field was entered to
 * AppCenterService.TrackEvent.
 */
using System;
using System.Collections.Generic;
using FormsPopupDialogFramework;
using EvdeRio.IOS.Forms;
using Rg.Plugins.Popup.Extensions;
using SharedForms.Controls;
using SharedForms.Converters;
using SharedForms.Resources;
using SharedForms.Services;
using SharedForms.Utilities;
using SharedForms.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [QueryProperty(nameof(SelectedTicketNumber), "SelectedTicketNumber")]
    [QueryProperty(nameof(DefaultTabType), "DefaultTabType")]
    public partial class SendUsMessagePage : ContentPage
    {
        /// <summary>
        /// Static palette shared by the static factory methods below, so none of them needs a page
        /// instance.
        /// </summary>
        private static readonly Color TextColor = Color.FromHex("#444444");
        private static readonly Color BorderColor = Color.FromHex("#D4D4D4");
        private static readonly Color ErrorColor = Color.FromHex("#B93D3F");
        private static readonly Color ErrorBackgroundColor = Color.FromHex("#FAF5F5");
        private static readonly Color PlaceholderTextColor = Color.FromHex("#757575");
        private static readonly Color OptionalTextColor = Color.FromHex("#858585");
        private static readonly Color AccentColor = Color.FromHex("#408245");
        private static readonly Color FooterTextColor = Color.FromHex("#555555");

        /// <summary>
        /// Kept as fields so each picker exists outside InitializeComponent; each is also the
        /// binding source for its own Edit/Choose label.
        /// </summary>
        private BorderlessPicker subjectPicker;
        private BorderlessPicker orderPicker;

        /// <summary>
        /// Set by Shell from the navigation query parameter of the same name, as declared by the
        /// QueryProperty attributes.
        /// </summary>
        public string SelectedTicketNumber { get; set; }
        public string DefaultTabType { get; set; }
        public Tuple<string, string>[] DependentDropDowns;

        public SendUsMessagePage()
        {
            // The one view model instance is captured by both message lambdas below, so they clear
            // errors on the same object the page is bound to.
            var viewModel = new SendUsMessageViewModel();
            BindingContext = viewModel;
            InitializeComponent();
            loadData(viewModel);

            // The payload string is the raw response, which the view model turns into the dialog
            // body before switching to the main thread.
            MessagingCenter.Subscribe<object, string>(this, "SEND_US_MESSAGE_SUCCESS", (sender, message) =>
            {
                string friendlyMessage = viewModel.CreateFriendlyMessageFromResponse(message);
                // Popup navigation and bound property changes run here because the message handler
                // may run on a thread other than the UI thread.
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    //clear error message
                    viewModel.HelpMessageError = "";

                    string headerText = "Success!";
                    string bodyText = friendlyMessage;

                    // Closes the current top popup without awaiting it before the result dialog is
                    // pushed.
                    _ = this.Navigation.PopPopupAsync(true);

                    PopupDialogPageConfirmation confirmationPopup = new PopupDialogPageConfirmation(
                        colorErrorState: Color.FromHex(AppTheme.DialogConfirmationColor),
                        colorErrorStateHeaderText: Color.FromHex(AppTheme.DialogBrownHeaderFontColor),
                        colorErrorStateFooterText: Color.FromHex(AppTheme.DialogBrownTextFontColor),
                        headerText: headerText,
                        bodyText: bodyText,
                        colorBlockout: AppTheme.DialogBlockoutColor,
                        colorDialog: Color.White,
                        buttonText: Strings.Popup_Dialog_Okay_Button,
                        OnButtonTapped: () => { _ = Navigation.PopPopupAsync(true); },
                        OnCloseButtonTapped: () => { _ = Navigation.PopPopupAsync(true); });

                    // The dialog is pushed through Shell's navigation, while its buttons close it
                    // through this page's Navigation.
                    await Shell.Current.Navigation.PushPopupAsync(confirmationPopup, true);
                });
            });

            MessagingCenter.Subscribe<object, string>(this, "SEND_US_MESSAGE_ERROR", (sender, message) =>
            {
                MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    //clear error message
                    viewModel.HelpMessageError = "";

                    string headerText = Strings.Something_Wrong_Here;
                    string bodyText = Strings.Try_That_Again;

                    _ = this.Navigation.PopPopupAsync(true);

                    PopupDialogPageError errorPopup = new PopupDialogPageError(
                        colorErrorState: Color.FromHex(AppTheme.DialogErrorStateColor),
                        colorHeaderText: Color.FromHex(AppTheme.DialogHeaderFontColor),
                        colorFooterText: Color.FromHex(AppTheme.DialogFooterFontColor),
                        headerText: headerText,
                        bodyText: bodyText,
                        colorBlockout: AppTheme.DialogBlockoutColor,
                        colorDialog: Color.White,
                        buttonText: Strings.Popup_Dialog_Okay_Button,

                        OnButtonTapped: () => { _ = Navigation.PopPopupAsync(true); },
                        OnCloseButtonTapped: () => { _ = Navigation.PopPopupAsync(true); });

                    await Shell.Current.Navigation.PushPopupAsync(errorPopup, true);
                });
            });
        }

        /// <summary>
        /// Views appear top to bottom in the order they are added to mainLayout. The two converters
        /// are stored in Resources and also passed straight to the bindings and helpers.
        /// </summary>
        private void InitializeComponent()
        {
            var stringNullOrEmptyBoolConverter = new StringNullOrEmptyBoolConverter();
            var inverseBooleanConverter = new InverseBooleanConverter();
            Resources = new ResourceDictionary();
            Resources.Add("stringNullOrEmptyBoolConverter", stringNullOrEmptyBoolConverter);
            Resources.Add("inverseBooleanConverter", inverseBooleanConverter);

            var mainLayout = new StackLayout
            {
                Margin = 0,
                Padding = new Thickness(30, 20),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Name
            mainLayout.Children.Add(CreateFieldLabel("Name"));
            var nameFrame = CreateInputFrame("NameError", stringNullOrEmptyBoolConverter, true);
            var nameGrid = CreateEntryGrid("NameError", stringNullOrEmptyBoolConverter, true);
            var nameEntry = new BorderlessEntry
            {
                Margin = 0,
                FontSize = 18,
                Placeholder = "Name",
                PlaceholderColor = PlaceholderTextColor,
                ReturnType = ReturnType.Next,
                TextColor = TextColor
            };
            nameEntry.Focused += NameEntry_Focused;
            nameEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsLoggedIn"));
            nameEntry.SetBinding(Entry.TextProperty, new Binding("Name", BindingMode.TwoWay));
            nameGrid.Children.Add(nameEntry);
            nameFrame.Children.Add(nameGrid);
            mainLayout.Children.Add(nameFrame);
            mainLayout.Children.Add(CreateErrorLabel("NameError"));

            // Email
            mainLayout.Children.Add(CreateFieldLabel("Email"));
            var emailFrame = CreateInputFrame("EmailError", stringNullOrEmptyBoolConverter, true);
            var emailGrid = CreateEntryGrid("EmailError", stringNullOrEmptyBoolConverter, true);
            var emailEntry = new BorderlessEntry
            {
                FontSize = 18,
                Keyboard = Keyboard.Email,
                Placeholder = "Email",
                PlaceholderColor = PlaceholderTextColor,
                ReturnType = ReturnType.Next,
                TextColor = TextColor
            };
            emailEntry.Focused += EmailEntry_Focused;
            emailEntry.SetBinding(InputView.IsReadOnlyProperty, new Binding("IsLoggedIn"));
            emailEntry.SetBinding(Entry.TextProperty, new Binding("Email", BindingMode.TwoWay));
            emailGrid.Children.Add(emailEntry);
            emailFrame.Children.Add(emailGrid);
            mainLayout.Children.Add(emailFrame);
            mainLayout.Children.Add(CreateErrorLabel("EmailError"));

            // Phone and extension, only when not logged in
            var phoneGrid = new Grid
            {
                Margin = 0,
                Padding = 0,
                ColumnSpacing = 15
            };
            phoneGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoggedIn", converter: inverseBooleanConverter));
            phoneGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            phoneGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var phoneLayout = new StackLayout
            {
                Margin = 0,
                Padding = 0,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            Grid.SetColumn(phoneLayout, 0);
            phoneLayout.Children.Add(CreateFieldLabel("Phone"));
            var phoneFrame = CreateInputFrame("PhoneError", stringNullOrEmptyBoolConverter, false);
            var phoneEntryGrid = CreateEntryGrid("PhoneError", stringNullOrEmptyBoolConverter, false);
            var phoneEntry = new BorderlessEntry
            {
                FontSize = 18,
                Keyboard = Keyboard.Telephone,
                Placeholder = "Phone",
                PlaceholderColor = PlaceholderTextColor,
                ReturnType = ReturnType.Next,
                TextColor = TextColor
            };
            phoneEntry.Focused += PhoneEntry_Focused;
            phoneEntry.SetBinding(Entry.TextProperty, new Binding("Phone", BindingMode.TwoWay));
            phoneEntryGrid.Children.Add(phoneEntry);
            phoneFrame.Children.Add(phoneEntryGrid);
            phoneLayout.Children.Add(phoneFrame);
            phoneLayout.Children.Add(CreateErrorLabel("PhoneError"));
            phoneGrid.Children.Add(phoneLayout);

            var extensionLayout = new StackLayout
            {
                Margin = 0,
                Padding = 0,
                Orientation = StackOrientation.Vertical,
                Spacing = 0
            };
            Grid.SetColumn(extensionLayout, 1);
            var extensionHeader = new StackLayout
            {
                Margin = 0,
                Padding = 0,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };
            extensionHeader.Children.Add(new Label
            {
                Margin = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = "Ext.",
                TextColor = TextColor
            });
            extensionHeader.Children.Add(new Label
            {
                Margin = new Thickness(0, 5),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.End,
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Optional",
                TextColor = OptionalTextColor
            });
            extensionLayout.Children.Add(extensionHeader);
            extensionLayout.Children.Add(new BorderlessEntry
            {
                Margin = new Thickness(10, 5),
                FontSize = 18,
                Keyboard = Keyboard.Numeric,
                Placeholder = "Ext.",
                PlaceholderColor = PlaceholderTextColor,
                ReturnType = ReturnType.Next,
                Text = "",
                TextColor = TextColor
            });
            extensionLayout.Children.Add(new BoxView
            {
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = BorderColor
            });
            phoneGrid.Children.Add(extensionLayout);
            mainLayout.Children.Add(phoneGrid);

            // Subject
            mainLayout.Children.Add(CreateFieldLabel("Subject"));
            var subjectFrame = CreateInputFrame("SubjectError", stringNullOrEmptyBoolConverter, false);
            var subjectGrid = new Grid
            {
                Margin = 0,
                Padding = 5,
                BackgroundColor = Color.White
            };
            subjectGrid.Triggers.Add(CreateDataTrigger(typeof(Grid),
                new Binding("SubjectError", converter: stringNullOrEmptyBoolConverter), true,
                CreateSetter(VisualElement.BackgroundColorProperty, ErrorBackgroundColor)));
            subjectPicker = new BorderlessPicker
            {
                StyleId = "subjectPicker",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = TextColor,
                TitleColor = TextColor
            };
            subjectPicker.Focused += SubjectPicker_Focused;
            subjectPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Subjects"));
            subjectGrid.Children.Add(subjectPicker);
            subjectGrid.Children.Add(CreateEditLabel(subjectPicker));
            subjectFrame.Children.Add(subjectGrid);
            mainLayout.Children.Add(subjectFrame);
            mainLayout.Children.Add(CreateErrorLabel("SubjectError"));

            // Order number, only when logged in
            var orderLabel = new Label
            {
                Margin = new Thickness(0, 0, 0, 5),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                Text = "Order Number",
                TextColor = TextColor
            };
            orderLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoggedIn"));
            mainLayout.Children.Add(orderLabel);
            var orderFrame = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 20),
                Padding = 2,
                BackgroundColor = BorderColor
            };
            orderFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoggedIn"));
            var orderGrid = new Grid
            {
                Margin = 0,
                Padding = 5,
                BackgroundColor = Color.White
            };
            orderPicker = new BorderlessPicker
            {
                StyleId = "orderPicker",
                FontSize = 16,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = TextColor,
                TitleColor = TextColor
            };
            orderPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("OrderNumbers"));
            orderGrid.Children.Add(orderPicker);
            orderGrid.Children.Add(CreateEditLabel(orderPicker));
            orderFrame.Children.Add(orderGrid);
            mainLayout.Children.Add(orderFrame);

            // Help message
            mainLayout.Children.Add(CreateFieldLabel("How can we help you?"));
            var helpMessageFrame = CreateInputFrame("HelpMessageError", stringNullOrEmptyBoolConverter, false);
            var helpMessageGrid = new Grid
            {
                Margin = 0,
                Padding = new Thickness(10, 5),
                BackgroundColor = Color.White
            };
            helpMessageGrid.Triggers.Add(CreateDataTrigger(typeof(Grid),
                new Binding("HelpMessageError", converter: stringNullOrEmptyBoolConverter), true,
                CreateSetter(VisualElement.BackgroundColorProperty, ErrorBackgroundColor)));
            var helpMessageEditor = new BorderlessEditor
            {
                Margin = 0,
                BackgroundColor = Color.Transparent,
                FontSize = 18,
                HeightRequest = 50,
                Placeholder = "Type your message here",
                PlaceholderColor = PlaceholderTextColor,
                TextColor = TextColor
            };
            helpMessageEditor.Focused += HelpMessageEntry_Focused;
            helpMessageEditor.SetBinding(Editor.TextProperty, new Binding("HelpMessage"));
            helpMessageGrid.Children.Add(helpMessageEditor);
            helpMessageFrame.Children.Add(helpMessageGrid);
            mainLayout.Children.Add(helpMessageFrame);
            mainLayout.Children.Add(CreateErrorLabel("HelpMessageError"));

            // Send button and footer
            var sendButton = new Button
            {
                Margin = new Thickness(0, 12),
                BackgroundColor = AccentColor,
                CornerRadius = 3,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Send Message",
                TextColor = Color.White
            };
            sendButton.SetBinding(Button.CommandProperty, new Binding("SendMessageCommand"));
            mainLayout.Children.Add(sendButton);
            mainLayout.Children.Add(new Label
            {
                Margin = new Thickness(0, 12),
                FontSize = 16,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "We generally respond within 1 to 3 hours during our business day.",
                TextColor = FooterTextColor
            });

            Content = new ScrollView
            {
                Margin = 0,
                Padding = 0,
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = mainLayout
            };
        }

        private static Label CreateFieldLabel(string text)
        {
            return new Label
            {
                Margin = new Thickness(0, 5),
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                Text = text,
                TextColor = TextColor
            };
        }

        /// <summary>
        /// Text is bound straight to the error property, so an empty error string leaves the label
        /// with no visible text.
        /// </summary>
        private static Label CreateErrorLabel(string errorPath)
        {
            var label = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.End,
                TextColor = ErrorColor
            };
            label.SetBinding(Label.TextProperty, new Binding(errorPath));
            return label;
        }

        /// <summary>
        /// The 2-unit padding over a BorderColor background draws a 2-unit border around the child.
        /// When the converter maps the error string to true, the border turns ErrorColor. When
        /// collapseWhenLoggedIn is set and IsLoggedIn is true, the padding drops to 0 and the
        /// border disappears.
        /// </summary>
        private static StackLayout CreateInputFrame(string errorPath, IValueConverter errorConverter, bool collapseWhenLoggedIn)
        {
            var frame = new StackLayout
            {
                Margin = 0,
                Padding = 2,
                BackgroundColor = BorderColor
            };
            if (collapseWhenLoggedIn)
            {
                frame.Triggers.Add(CreateDataTrigger(typeof(StackLayout), new Binding("IsLoggedIn"), true,
                    CreateSetter(Layout.PaddingProperty, new Thickness(0))));
            }
            frame.Triggers.Add(CreateDataTrigger(typeof(StackLayout), new Binding(errorPath, converter: errorConverter), true,
                CreateSetter(VisualElement.BackgroundColorProperty, ErrorColor)));
            return frame;
        }

        /// <summary>
        /// The -2 left, top and right margin pulls the grid over the frame's 2-unit padding on
        /// those sides, so only the bottom strip shows as an underline. On error, the margin goes
        /// to 0 so all four sides show. Padding becomes 8,3,8,5, which is 10-2 and 5-2 on the
        /// uncovered sides, so the text stays where it was. The logged-in trigger zeroes both
        /// margin and padding.
        /// </summary>
        private static Grid CreateEntryGrid(string errorPath, IValueConverter errorConverter, bool collapseWhenLoggedIn)
        {
            var grid = new Grid
            {
                Margin = new Thickness(-2, -2, -2, 0),
                Padding = new Thickness(10, 5),
                BackgroundColor = Color.White
            };
            if (collapseWhenLoggedIn)
            {
                grid.Triggers.Add(CreateDataTrigger(typeof(Grid), new Binding("IsLoggedIn"), true,
                    CreateSetter(Layout.PaddingProperty, new Thickness(0)),
                    CreateSetter(View.MarginProperty, new Thickness(0))));
            }
            grid.Triggers.Add(CreateDataTrigger(typeof(Grid), new Binding(errorPath, converter: errorConverter), true,
                CreateSetter(VisualElement.BackgroundColorProperty, ErrorBackgroundColor),
                CreateSetter(View.MarginProperty, new Thickness(0)),
                CreateSetter(Layout.PaddingProperty, new Thickness(8, 3, 8, 5))));
            return grid;
        }

        /// <summary>
        /// InputTransparent lets taps pass through the label to the picker under it in the same
        /// grid cell.
        /// </summary>
        private static Label CreateEditLabel(Picker picker)
        {
            var label = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                HorizontalOptions = LayoutOptions.End,
                InputTransparent = true,
                Text = "Edit",
                TextColor = AccentColor,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Binds to the picker itself, not the page's BindingContext. The text switches from
            // "Edit" to "Choose" only while SelectedIndex equals 0.
            label.Triggers.Add(CreateDataTrigger(typeof(Label), new Binding("SelectedIndex", source: picker), 0,
                CreateSetter(Label.TextProperty, "Choose")));
            return label;
        }

        /// <summary>
        /// Every setter passed in is added in argument order, and all of them apply while the bound
        /// value equals value.
        /// </summary>
        private static DataTrigger CreateDataTrigger(Type targetType, BindingBase binding, object value, params Setter[] setters)
        {
            var trigger = new DataTrigger(targetType)
            {
                Binding = binding,
                Value = value
            };
            foreach (var setter in setters)
            {
                trigger.Setters.Add(setter);
            }
            return trigger;
        }

        private static Setter CreateSetter(BindableProperty property, object value)
        {
            return new Setter { Property = property, Value = value };
        }

        /// <summary>
        /// Runs in the constructor after InitializeComponent, so the pickers already have their
        /// ItemsSource bindings when the collections are filled.
        /// </summary>
        private void loadData(SendUsMessageViewModel viewModel)
        {
            viewModel.Subjects.AddRange(viewModel.GetSubjects());
            viewModel.OrderNumbers.AddRange(viewModel.GetOrderNumbers());

            DependentDropDowns = viewModel.GetDependentDropDowns();
            // Copies whatever SelectedTicketNumber holds at this point into the view model's
            // Subject.
            viewModel.Subject = SelectedTicketNumber;
        }

        /// <summary>
        /// Each focus handler sends one PhoneContactViewKeys key, so analytics record which field
        /// the user entered.
        /// </summary>
        public void NameEntry_Focused(object sender, FocusEventArgs e)
        {
            AppCenterService.TrackEvent(PhoneContactViewKeys.name);
        }

        public void EmailEntry_Focused(object sender, FocusEventArgs e)
        {
            AppCenterService.TrackEvent(PhoneContactViewKeys.email);
        }

        public void PhoneEntry_Focused(object sender, FocusEventArgs e)
        {
            AppCenterService.TrackEvent(PhoneContactViewKeys.phone);
        }

        public void SubjectPicker_Focused(object sender, FocusEventArgs e)
        {
            AppCenterService.TrackEvent(PhoneContactViewKeys.subject);
        }

        public void HelpMessageEntry_Focused(object sender, FocusEventArgs e)
        {
            AppCenterService.TrackEvent(PhoneContactViewKeys.helpMessage);
        }
    }
}
