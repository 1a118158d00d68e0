/*
 * A sign-in and create-account page: the tab handlers set signInMode, which decides whether the
 * email/password path calls AccountService Login or Register and which validation rule applies.
 * ValidateUserDetails copies the entries into email and pass, and HandleSignInTouch sends them,
 * handling its own errors before handing a good response to RespondAfterLogin. The public
 * GetSessionWithSocial method reaches RespondAfterLogin too, after recording the provider and
 * token that later decide a retry or a LINK call. RespondAfterLogin completes LoginTaskComplete,
 * raises LoginComplete and navigates back on success, using the social images' IsEnabled flags as
 * a record of a declined social account.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Shared.Forms.Interfaces;
using Talvador.Core;
using BELLERIA.Data;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using static SharedForms.Interfaces.FormsHelperMethods;
using SharedForms.Interfaces;
using Rg.Plugins.Popup.Services;
using SharedForms.Helpers;
using SharedForms.Controls;

namespace SharedForms.Views.Account {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage {
        #region Public Properties

        /// <summary>
        /// Bound through BindingContext = this, and set once in the constructor according to
        /// OneMoreThingPopup; the setter raises PropertyChanged only when a different command is
        /// assigned.
        /// </summary>
        public ICommand CloseModalCommand
        {
            get => _closeModalCommand;
            set
            {
                if (Equals(_closeModalCommand, value)) return;
                _closeModalCommand = value;
                OnPropertyChanged(nameof(CloseModalCommand));
            }
        }
        /// <summary>
        /// Completed only with a response that has no errors, in RespondAfterLogin; the IsCompleted
        /// guard there stops a second success from throwing InvalidOperationException from
        /// SetResult.
        /// </summary>
        public TaskCompletionSource<LoginResponse> LoginTaskComplete { get; } = new TaskCompletionSource<LoginResponse>();
        /// <summary>
        /// When true, the success branch of RespondAfterLogin shows a "Social Login Successful"
        /// alert and pops a modal page before the normal completion steps.
        /// </summary>
        bool SocialLoginSuccess
        {
            get => _socialLoginSuccess;
            set
            {
                if (_socialLoginSuccess == value) return;
                _socialLoginSuccess = value;
                OnPropertyChanged(nameof(SocialLoginSuccess));
            }
        }
        /// <summary>
        /// Maps the current mode to a social context: SignIn gives SIGNIN, and the other value,
        /// CreateAccount, gives CREATE.
        /// </summary>
        private SocialServiceContext _context {
            get {
                return signInMode == SignInModeEnum.SignIn ? SocialServiceContext.SIGNIN : SocialServiceContext.CREATE;
            }
        }

        /// <summary>
        /// Defaults to true, so RespondAfterLogin waits for InitializeAllUserData before completing
        /// LoginTaskComplete and navigating; false lets both happen while the data still loads.
        /// </summary>
        public bool WaitForInitialization
        {
            get => _waitForInitialization;
            set
            {
                if (_waitForInitialization == value) return;
                _waitForInitialization = value;
                OnPropertyChanged(nameof(WaitForInitialization));
            }
        }

        #endregion Public Properties

        #region Private Members

        bool _socialLoginSuccess = false;
        ICommand _closeModalCommand;
        string email;
        string pass;

        /// <summary>
        /// Set by GetSessionWithSocial and read by RespondAfterLogin, both to restart the same
        /// provider's login and to decide on a LINK call after a later email sign-in.
        /// </summary>
        string _token;
        public string _provider;
        /// <summary>
        /// Incremented once for each error response that RespondAfterLogin receives.
        /// </summary>
        private int _signInAttempts = 0;
        /// <summary>
        /// Starts as SignIn, the enum's zero value, until the constructor or a tab button changes
        /// it.
        /// </summary>
        SignInModeEnum signInMode;

        bool _waitForInitialization = true;

        public Action<bool> LoginComplete;
        /// <summary>
        /// Created only by HandleSignInTouch; the social path can reach RespondAfterLogin without
        /// one, which is why every hide uses ?.
        /// </summary>
        IProgressSpinnerHandle _spinner;

        #endregion Private Members

        #region Constructors

        public LoginPage(SignInModeEnum mode = SignInModeEnum.SignIn,bool OneMoreThingPopup = false) {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetBackButtonTitle(this, "");

            // With the popup flag set, closing starts ShowOneMoreThingPopup and DismissPopup
            // together and waits for both; otherwise it just navigates back.
            if(OneMoreThingPopup)
            {
                CloseModalCommand = new Command(async () =>
                {
                    await Task.WhenAll(new Task[] { ShowOneMoreThingPopup(), DismissPopup() });
                });
            }
            else
            {
                CloseModalCommand = new Command(() => FormsHelper.NavigateBack());
            }
            BindingContext = this;
            IsBusy = false;

            // Empty strings let the Length checks in ValidateUserDetails and in the password
            // TextChanged handler run before the user types anything.
            EmailEntry.Text = "";
            PasswordEntry.Text = "";

            EmailEntry.TextEntry.Focused += (s, e) =>
            {
                DependencyService.Get<IAccessibilityManager>().sendAccessibility("Email Required");
            };

            PasswordEntry.TextEntry.Focused += (s, e) =>
            {
                DependencyService.Get<IAccessibilityManager>().sendAccessibility("Password Required");
                ShowPasswordButton.IsVisible = true;
            };

            PasswordEntry.TextEntry.Unfocused += (s, e) => {
                ShowPasswordButton.IsVisible = false;
            };

            // Only in CreateAccount mode: "abc" (length 3) shows the red six-character message,
            // while "abcdef" (length 6) puts the placeholder back into the label and recolours it;
            // the label is left visible in both cases.
            PasswordEntry.TextEntry.TextChanged += (s, e) =>
            {
                if(signInMode == SignInModeEnum.CreateAccount)
                {
                    if (PasswordEntry.Text.Length < 6)
                    {
                        PasswordEntry.ErrorMessage = "Password must be at least 6 characters";
                        PasswordEntry.ErrorLabelProperty.IsVisible = true;
                        PasswordEntry.ErrorLabelProperty.TextColor = Color.Red;
                    }
                    else
                    {
                        PasswordEntry.ErrorMessage = PasswordEntry.Placeholder;
                        PasswordEntry.ErrorLabelProperty.TextColor = Color.FromHex("408244");
                    }
                }
            };

            EmailEntry.TextEntry.Completed += (s, e) =>
            {
                PasswordEntry.Focus();
            };

            EmailEntry.TextEntry.ReturnType = ReturnType.Next;
            EmailEntry.TextEntry.ClearButtonVisibility = ClearButtonVisibility.WhileEditing;
            PasswordEntry.TextEntry.ReturnType = ReturnType.Done;
            // The keyboard's Done key submits the form the same way as the buttons, validating
            // first and then calling HandleSignInTouch.
            PasswordEntry.TextEntry.Completed += (s, e) =>
            {
                IsBusy = true;
                if (ValidateUserDetails())
                {
                    HandleSignInTouch();
                }
            };

            // Calling the tab handler directly applies all the CreateAccount layout changes
            // without a tap; it does not depend on the Clicked subscriptions made below.
            if(mode == SignInModeEnum.CreateAccount)
            {
                CreateAccountTabButton_Clicked(this, new EventArgs());
            }

            ShowPasswordButton.Clicked += ShowPasswordButton_Clicked;
            SignInTabButton.Clicked += SignInTabButton_Clicked;
            CreateAccountTabButton.Clicked += CreateAccountTabButton_Clicked;
            SignInButton.Clicked += SignInButton_Clicked;
            CreateAccountButton.Clicked += CreateAccountButton_Clicked;

            // Each tap toggles the banner with a two-second fade; it is hidden only after fading
            // out and made visible before fading in, so both fades can be seen.
            var tapCaltaroLogoGesture = new TapGestureRecognizer();
            tapCaltaroLogoGesture.Tapped += async (s, e) =>
            {
                if (CaltaRoLoginBanner.IsVisible)
                {
                    await CaltaRoLoginBanner.FadeTo(0, 2000);
                    CaltaRoLoginBanner.IsVisible = false;
                }
                else
                {
                    CaltaRoLoginBanner.IsVisible = true;
                    await CaltaRoLoginBanner.FadeTo(1, 2000);
                }
            };

            var tapGoogleGesture = new TapGestureRecognizer();
            tapGoogleGesture.Tapped += (s, e) =>
            {
                HandleGoogleConnect();
            };

            // One recognizer serves both the sign-in and the create image, and the tap doesn't
            // pass the mode; the platform login's result doesn't come back through this handler.
            LoginWithGooglePlusImage.GestureRecognizers.Add(tapGoogleGesture);
            CreateWithGooglePlusImage.GestureRecognizers.Add(tapGoogleGesture);

            var tapFacebookGesture = new TapGestureRecognizer();
            tapFacebookGesture.Tapped += (s, e) =>
            {
                HandleFacebookConnect();
            };

            LoginWithFacebookImage.GestureRecognizers.Add(tapFacebookGesture);
            CreateWithFacebookImage.GestureRecognizers.Add(tapFacebookGesture);

            ForgetPasswordButton.Clicked += (sender, e) => {
                FormsHelper.LoadFormsPageAsFragment(new ForgetPasswordPage());
            };

            // One tap opens the terms text as a NotificationAlertPage overlay of type TERMS.
            TermsNConditionLabel.GestureRecognizers.Add(new TapGestureRecognizer {
                Command = new Command(() =>
                {
                    NotificationAlertPage termsandcondpage = new NotificationAlertPage(true);
                    termsandcondpage.PopUpOverlay(NotificationAlertPage.PopUpType.TERMS);
                }),
                NumberOfTapsRequired = 1
            });
        }
        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Runs on every appearance, so the page view is logged and the toolbar hidden each time
        /// the page returns to the front.
        /// </summary>
        protected override void OnAppearing() {
            base.OnAppearing();
            AnalyticsService.PageView("Login", "SignIn/SignUp");
            FormsHelper.SetToolbarVisibility(false);
        }

        /// <summary>
        /// Sets the mode first, since validation and HandleSignInTouch read it, then swaps the
        /// visible layout, hides the banner, dims the other tab, shows the minimum-password prompt
        /// and announces the change.
        /// </summary>
        private void CreateAccountTabButton_Clicked(object sender, EventArgs e) {
            signInMode = SignInModeEnum.CreateAccount;
            CreateAccountStackLayout.IsVisible = true;
            SignInStackLayout.IsVisible = false;
            CaltaRoLoginBanner.IsVisible = false;
            SignInTabButton.TextColor = Color.FromHex("#acd8b0");
            CreateAccountTabButton.TextColor = Color.White;
            MinimumPasswordPromtLabel.IsVisible = true;
            SignInIndicator.IsVisible = false;
            CreateAccountIndicator.IsVisible = true;
            DependencyService.Get<IAccessibilityManager>().sendAccessibility("Create Account Tab Selected");
        }

        /// <summary>
        /// The reverse of the create-account tab; it doesn't show the banner again, so the banner
        /// stays hidden until the logo is tapped.
        /// </summary>
        private void SignInTabButton_Clicked(object sender, EventArgs e) {
            signInMode = SignInModeEnum.SignIn;
            SignInStackLayout.IsVisible = true;
            CreateAccountStackLayout.IsVisible = false;
            CreateAccountTabButton.TextColor = Color.FromHex("#acd8b0");
            SignInTabButton.TextColor = Color.White;
            CreateAccountTabButton.ImageSource = null;
            MinimumPasswordPromtLabel.IsVisible = false;
            SignInIndicator.IsVisible = true;
            CreateAccountIndicator.IsVisible = false;
            DependencyService.Get<IAccessibilityManager>().sendAccessibility("Sign In Tab Selected");
        }

        /// <summary>
        /// The button text names the next action; refocusing the entry raises its Focused handler,
        /// which shows this button again after the Unfocused handler hid it.
        /// </summary>
        private void ShowPasswordButton_Clicked(object sender, EventArgs e) {
            if (PasswordEntry.IsPassword) {
                PasswordEntry.IsPassword = false;
                ShowPasswordButton.Text = "Hide";
            } else {
                PasswordEntry.IsPassword = true;
                ShowPasswordButton.Text = "Show";
            }
            PasswordEntry.TextEntry.Focus();
        }

        void SignInButton_Clicked(object sender, EventArgs e) {
            if (ValidateUserDetails()) {
                // we can sign in normally!
                IsBusy = true;
                HandleSignInTouch();
            }
        }

        /// <summary>
        /// Only the first failing rule is reported: with an empty email, the message is about the
        /// email alone, even if the password is empty too. A non-empty email is saved to the email
        /// field before the password is checked. In CreateAccount mode a password needs at least
        /// six characters; in SignIn mode one character is enough.
        /// </summary>
        bool ValidateUserDetails() {
            bool valid = false;
            string message = "";

            if (EmailEntry.Text.Length > 0) {
                email = EmailEntry.Text;
                valid = true;
                if (signInMode == SignInModeEnum.CreateAccount) {
                    if(PasswordEntry.Text.Length >= 6)
                    {
                        pass = PasswordEntry.Text;
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                        message = "Password Should be 6 characters.\n";
                    }
                } else {
                    if (PasswordEntry.Text.Length > 0) {
                        pass = PasswordEntry.Text;
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                        message = "Password Required.\n";
                    }
                }
            } else {
                valid = false;
                message += "Email cannot be empty\n";
            }

            if (!valid) {
                // Not awaited, so the method returns false while the alert is still shown.
                DisplayAlert("Error", message, "OK");
            }

            return valid;
        }

        /// <summary>
        /// CurrentUserName is set before the call, so it holds the typed email whether the call
        /// succeeds or fails.
        /// </summary>
        async void HandleSignInTouch() {
            _spinner = ProgressHelper.ShowGlobalProgressSpinner ();
            AccountService.Instance.CurrentUserName = email;
            LoginResponse loginResponse;
			
            if(signInMode == SignInModeEnum.SignIn)
                loginResponse = await AccountService.Instance.Login (email, pass);
            else
                loginResponse = await AccountService.Instance.Register (email, pass);

            // Errors from this path are handled here, so RespondAfterLogin gets only responses
            // without errors from email sign-in or registration.
            if (loginResponse.HasErrors) {
                _spinner?.HideSpinner ();
                if (loginResponse.ErrorString.Contains("Account already exists"))
                {
                    // Cancel and "Use a New E-mail" just close the sheet and leave the entered
                    // data as it is.
                    var clicked = await DisplayActionSheet("Account Already Exists", "Cancel", null, "Use a New E-mail", "Retrieve Your Password", "Sign In");
                    if (clicked == "Sign In")
                    {
                        SignInTabButton_Clicked(this, new EventArgs());
                    }
                    else if (clicked == "Retrieve Your Password")
                    {
                        FormsHelper.LoadFormsPageAsFragment(new ForgetPasswordPage());
                    }
                }
                else
                {
                    await DisplayAlert("Error", loginResponse.ErrorString, "OK");
                }
            } else {
                RespondAfterLogin (loginResponse);
            }
        }

        /// <summary>
        /// Serves both the email path and social connections: social responses are sorted first,
        /// the social decline state is captured, and then errors or success are handled.
        /// </summary>
        private async void RespondAfterLogin(LoginResponse loginResponse, string errorMessage = null) {

            if (loginResponse is SocialLoginResponse) {
                _spinner?.HideSpinner();
                // A social response with no ResultAction stops here with the spinner hidden and
                // nothing else changed.
                if ((loginResponse as SocialLoginResponse).ResultAction == null) return;
            }

            if (loginResponse is SocialLoginResponse && string.Equals((loginResponse as SocialLoginResponse).ResultAction,ResultActions.NoMatch)) {
                // show some alert asking if they'd like to make an account by default
                SocialLoginResponse socialLoginResponse = loginResponse as SocialLoginResponse;
                // Yes switches to the create tab and restarts the same provider's login; No
                // disables that provider's image, and any provider other than "facebook" disables
                // the Google image.
                bool answer = await DisplayAlert (socialLoginResponse.ResultMessage,"Would you like to create an account with your Social Id?", "Yes", "No thanks");
                if (answer) {
                    CreateAccountTabButton_Clicked (this, new EventArgs ());
                    if (string.Equals(_provider, "facebook")) HandleFacebookConnect();
                    else if (string.Equals(_provider, "google")) HandleGoogleConnect();
                    else if (string.Equals(_provider, "apple"))
                    {
                    }
                } else {
                    if (string.Equals(_provider, "facebook")) LoginWithFacebookImage.IsEnabled = false;
                    else LoginWithGooglePlusImage.IsEnabled = false;
                }
                _spinner?.HideSpinner();
                return;
            }
            // Any response that gets past the no-match branch re-enables both social images. An
            // earlier decline is recorded first, so the migration check below can still use it.
            bool socialDeclined = !LoginWithFacebookImage.IsEnabled || !LoginWithGooglePlusImage.IsEnabled;
            LoginWithFacebookImage.IsEnabled = true;
            LoginWithGooglePlusImage.IsEnabled = true;

            if (loginResponse.HasErrors) {
                _spinner?.HideSpinner();
                // In SignIn mode a generic response alert is shown; in CreateAccount mode an
                // "already exists" error gets its own choice of next steps.
                _signInAttempts++;
                if (signInMode == SignInModeEnum.SignIn) {
                    FdAlertHelper.ShowResponseAlert(loginResponse);
                }
                else
                {
                    // If the user is trying to create an account, but the same email already has an account, show a page accordingly
                    if (loginResponse.ErrorString.Contains("already exists"))
                    {
                        // DisplayActionSheet takes the cancel and destruction labels as its second
                        // and third arguments, so the explanatory sentence appears as the cancel
                        // choice and "Sign In" as the destruction choice.
                        var clicked = await DisplayActionSheet("Whoops", "An account with the referenced e-mail address already exists.", "Sign In", "Use a New E-Mail", "Retrieve Your Password");
                        if (clicked == "Sign In")
                        {
                            SignInTabButton_Clicked(this, new EventArgs());
                        }
                        else if (clicked == "Retrieve Your Password")
                        {
                            FormsHelper.LoadFormsPageAsFragment(new ForgetPasswordPage());
                        }
                    }
                    else // Not account exists
                    {
                        FdAlertHelper.ShowResponseAlert(loginResponse);
                    }
                }
            } else {
                // no errors, login was successful
                var initializeUserData = AccountService.Instance.InitializeAllUserData();
                // Data initialization is started before the first await here, so it runs while the
                // alert and modal pop are in progress.
                if (SocialLoginSuccess)
                {
                    await DisplayAlert("", "Social Login Successful", "OK");
                    await Device.InvokeOnMainThreadAsync(async () =>
                    {
                        await Navigation.PopModalAsync();
                    });
                }
                // Waiting here means that awaiters of LoginTaskComplete and LoginComplete handlers
                // see initialized user data.
                if (WaitForInitialization) await initializeUserData;
                if (!LoginTaskComplete.Task.IsCompleted) LoginTaskComplete.SetResult(loginResponse);
                LoginComplete?.Invoke(true);

                await Device.InvokeOnMainThreadAsync(() => {
                    FormsHelper.NavigateBack(true, false, true, "Ok");
                });
                _spinner?.HideSpinner ();
            }
            // For example, the user taps Facebook, gets NoMatch and picks No (the Facebook image
            // becomes disabled), then signs in by email: socialDeclined is true, and the saved
            // token is sent with the LINK context.
            if (!(loginResponse is SocialLoginResponse) && !loginResponse.HasErrors && _provider != null && _token != null
                && socialDeclined)
                GetSessionWithSocial(_token, _provider, SocialServiceContext.LINK);
        }

        /// <summary>
        /// The platform ISocialLogin service is looked up on every call and starts the provider's
        /// own login flow.
        /// </summary>
        void HandleGoogleConnect() {
            ISocialLogin fbLogin = DependencyService.Get<ISocialLogin> ();
            fbLogin.HandleGoogleLogin ();
        }

        void HandleFacebookConnect() {
            ISocialLogin fbLogin = DependencyService.Get<ISocialLogin> ();
            fbLogin.HandleFacebookLogin ();
        }

        /// <summary>
        /// Provider and token are stored before the await so that RespondAfterLogin can read them
        /// when it handles the response.
        /// </summary>
        public async void GetSessionWithSocial(string token,string provider,SocialServiceContext context) {
            _provider = provider;
            _token = token;
            LoginResponse socialLoginResponse = await SocialService.Instance.SocialConnect (token, provider, context);
            RespondAfterLogin (socialLoginResponse, string.Format("Connect to {0} failed:: {1}", provider, socialLoginResponse.ErrorString));
        }

        private async Task ShowOneMoreThingPopup()
        {
           
        }

        /// <summary>
        /// Pops the page on top of the modal stack; the constructor runs it with
        /// ShowOneMoreThingPopup when OneMoreThingPopup is set.
        /// </summary>
        private async Task DismissPopup()
        {
            await Navigation.PopModalAsync();
        }

        void CreateAccountButton_Clicked(object sender, EventArgs e)
        {
            // IsBusy is set before validation here, while SignInButton_Clicked sets it only after
            // validation passes.
            IsBusy = true;
            if (ValidateUserDetails())
            {
                HandleSignInTouch();
            }
        }


        void CloseButtonClicked(object sender, EventArgs e)
        {
            // Not awaited, so the handler returns before the modal pop finishes.
            Navigation.PopModalAsync();
        }

        #endregion Private Methods

    }

    /// <summary>
    /// SignIn is the zero value, so a new page is in sign-in mode until told otherwise.
    /// </summary>
    public enum SignInModeEnum {
        SignIn,
        CreateAccount
    }
}
