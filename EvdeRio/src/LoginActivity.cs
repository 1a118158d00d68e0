/*
 * Runs the email/password and social sign-in screen as an Android activity that hosts a shared
 * Xamarin.Forms LoginPage fragment and registers itself as the ISocialLogin service, so that page
 * can start Facebook or Google sign-in. Email/password input is checked locally, sent to
 * AccountService Login or Register, and RespondAfterLogin uses the response to show errors, ask
 * for terms acknowledgement, or close the activity. Facebook results reach the registered
 * FacebookCallback through OnActivityResult. Google sign-in connects the static GoogleApiClient,
 * resolves failures through an activity result, asks for GET_ACCOUNTS on API 23 and later, and
 * fetches a token on a background task for DoSocialLogin. The mode, source, isFromDeliveryPass and
 * waitForInitialization extras read in OnCreate are kept in fields and decide where the activity
 * goes after a successful login.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Plus;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using Java.Lang;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using SharedForms.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using Talvador.Core;
using Android.Gms.Auth;
using Xamarin.Forms.Platform.Android;
using SharedForms.Views.Account;
using Rg.Plugins.Popup;

namespace EvdeRio
{
    [Activity(Label = "Login", Theme = "@style/Theme.Dialog.Medium",
        WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Behind,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class LoginActivity : BaseActivity, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener, ISocialLogin
    {        
        /// <summary>
        /// True while a Google resolution screen started by OnConnectionFailed is open. It is
        /// cleared in OnActivityResult, OnConnected and when starting the resolution throws, so
        /// OnConnectionFailed cannot launch a second resolution on top of the first.
        /// </summary>
        bool mIsResolving = false;
        /// <summary>
        /// OnActivityResult sends this code and the next one to its Google branch instead of to the
        /// Facebook callback manager.
        /// </summary>
        public const int REQUEST_CODE_SIGN_IN = 1;
        public const int REQUEST_CODE_GET_GOOGLE_PLAY_SERVICES = 2;
        /// <summary>
        /// Request code for the GET_ACCOUNTS runtime permission; OnRequestPermissionsResult
        /// continues only for this code.
        /// </summary>
        const int RequestAccountsAccess = 5;
        readonly string[] Permissions = {
            Android.Manifest.Permission.GetAccounts
        };
        /// <summary>
        /// Set when the user starts Google sign-in. It is cleared once connected or after a
        /// resolution returns, so a later failed reconnect does not raise the resolution UI again.
        /// </summary>
        bool mShouldResolve = true;
        /// <summary>
        /// Static, and rebuilt by BuildGoogleApiClient on every OnCreate, so it holds the client
        /// whose callbacks point at the most recently created instance.
        /// </summary>
        public static GoogleApiClient plusClient;
        EditText username;
        EditText password;
        ImageView clearEmail;
        /// <summary>
        /// Decides between Login and Register and which password rules apply. When OnCreate gets
        /// neither Login nor CreateAccount it stays at 0, which matches neither enum member, so
        /// each test against SignIn takes its else branch.
        /// </summary>
        SignInMode signInMode;
        ProgressBar login_spinner;  
        public LinearLayout signwith_fbgoogle, signwith_fbgooglefk;
        ImageButton cancelButton;
        /// <summary>
        /// Parsed from the "mode" extra. Any value other than None makes a successful password
        /// login finish through DisplayAddToCart; DisplayAddToCart and DisplayMainActivity reset it
        /// to None.
        /// </summary>
        HelperMethods.AccessMode mode = HelperMethods.AccessMode.None;
        /// <summary>
        /// Facebook SDK callback manager. OnActivityResult forwards every non-Google result to it,
        /// and that is what makes the registered FacebookCallback run.
        /// </summary>
        ICallbackManager callbackManager;
        /// <summary>
        /// Taken from the "source" extra. When it is non-empty, a successful login finishes this
        /// activity with a result instead of opening the main activity.
        /// </summary>
        string source = null;
        /// <summary>
        /// Incremented once for each error response in RespondAfterLogin.
        /// </summary>
        int _signInAttempts = 0;
        bool signUpMode = false;
        ImageButton fbLoginButton;
        ImageButton googleButton;
        /// <summary>
        /// Static and read by RespondAfterLogin to pick the provider for a retried social login.
        /// The DoSocialLogin parameter of the same name is a separate variable.
        /// </summary>
        static string provider;
        TextView password_error, username_error, login_button_tab, sign_up_button_tab, loginActionButton,min_length_password,showHide, termsLink,forgotPassword,Register;
        RelativeLayout evderio_login_logo_container;
        ImageButton fd_login_button;
        /// <summary>
        /// Set by SwitchTab so the next text-change or focus-change handler skips its validation
        /// once. Whichever handler runs first clears it.
        /// </summary>
        bool isTabSwitched = false;
        bool isCalledFromDP;
		public readonly TaskCompletionSource<LoginResponse> LoginTaskComplete = new TaskCompletionSource<LoginResponse>();
		/// <summary>
		/// When true, RespondAfterLogin waits for user data initialization to finish before the
		/// terms check and navigation. Otherwise the initialization runs in the background.
		/// </summary>
		bool waitForInitialization;
        /// <summary>
        /// Holds the email typed on the sign-in tab while the create-account tab clears the field.
        /// SwitchTab puts it back if the field is empty on return.
        /// </summary>
        string userNameStoredText = "";        

        protected override void OnResume()
        {
            base.OnResume();
            // Shared helpers reach the foreground screen through this static reference, so it is
            // reset on each resume.
            Talvador.Droid.Shared.RegisterActivity.CurrentActivity = this;
            // The popup plugin is initialized for this activity unless the shared boolean
            // "isRgPopupOpen" is true.
            if (!HelperMethods.GetSharedBooleanData("isRgPopupOpen", this))
			{
                Popup.Init(this);
            }
            
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

		protected override void OnStop()
		{
			base.OnStop();
		}

		protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Tablets follow the user's rotation and phones are locked to portrait, overriding the
            // orientation given in the Activity attribute.
            this.RequestedOrientation = Resources.GetBoolean(Resource.Boolean.isTablet) ? Android.Content.PM.ScreenOrientation.FullUser : Android.Content.PM.ScreenOrientation.Portrait;

            SetContentView(Resource.Layout.shared_login_screen);
            // The hosted LoginPage reaches this screen's Google and Facebook sign-in through ISocialLogin.
            Xamarin.Forms.DependencyService.RegisterSingleton<ISocialLogin>(this);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.sharedLoginScreenToolbar);
            SetSupportActionBar(toolbar);
            // OnOptionsItemSelected turns the Up button into a back press.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowTitleEnabled(true);
            
            // The SDK is initialized before the callback manager is created and before
            // LoginManager is used below.
            FacebookSdk.SdkInitialize(Application.Context);
            callbackManager = CallbackManagerFactory.Create();

            if (callbackManager != null)
            {
                try
                {
                    // On success the Facebook access token goes to DoSocialLogin with no context,
                    // which DoSocialLogin treats as "CREATE". Cancel does nothing, and an error
                    // shows the SDK's localized message.
                    var loginCallback = new FacebookCallback<LoginResult>
                    {
                        HandleSuccess = loginResult =>
                        {
                            DoSocialLogin(loginResult.AccessToken.Token, "facebook");
                        },
                        HandleCancel = () =>
                        {
                            return;
                        },
                        HandleError = loginError =>
                        {
                            AlertHelper.ShowAlert(loginError.LocalizedMessage);
                        }
                    };

                    LoginManager.Instance.RegisterCallback(callbackManager, loginCallback);
                }
                catch (Java.Lang.Exception e)
				{
                    InsightsHelper.Warn(e);
				}
            }
            
            // A new client replaces any earlier one held in the static field.
            plusClient = BuildGoogleApiClient();

            RegisterActivity.CurrentActivity = this;
            ProgressHelperAndroid.ProgressSpinner = FindViewById<LinearLayout>(Resource.Id.progress_spinner);
            // Resets the shared "isPDPOpen" flag to false each time this screen is created.
            HelperMethods.PutSharedBooleanData("isPDPOpen", false, this);

            // Set Incoming Intent Settings.
            if (Intent.HasExtra("mode"))
            {
                // The "mode" extra holds a JSON-serialized AccessMode.
                mode = JsonHelper.Deserialize<HelperMethods.AccessMode>(Intent.GetStringExtra("mode"));
            }
            else
            {
                mode = HelperMethods.AccessMode.None;
            }

            if (Intent.HasExtra("source"))
            {
                source = Intent.GetStringExtra("source");
            }
            else
            {
                source = null;
            }

            isCalledFromDP = Intent.GetBooleanExtra("isFromDeliveryPass", false);
            waitForInitialization = Intent.GetBooleanExtra("waitForInitialization", false);

            SignInModeEnum signInModeArgs;

            // LoginPage is given SignInModeEnum.SignIn in every branch. Only this activity's
            // signInMode tells Login apart from CreateAccount.
            switch (mode)
            {
                case HelperMethods.AccessMode.Login:
                    signInMode = SignInMode.SignIn;
                    signInModeArgs = SignInModeEnum.SignIn;
                    break;
                case HelperMethods.AccessMode.CreateAccount:
                    signInMode = SignInMode.CreateAccount;
                    signInModeArgs = SignInModeEnum.SignIn;
                    break;
                default:
                    signInModeArgs = SignInModeEnum.SignIn;
                    break;
            }
            
            // Skips the fragment transaction when the activity is already finishing, so nothing is
            // committed to an activity that is going away.
            if (!IsFinishing)
            {
                var fragmentManager = SupportFragmentManager.BeginTransaction();
                // The Forms page is wrapped as a support fragment and fills the
                // sharedLoginContainer view.
                var login = (new LoginPage(signInModeArgs, false)).CreateSupportFragment(this);

                fragmentManager.Replace(Resource.Id.sharedLoginContainer, login);
                fragmentManager.Commit();
            }
        }

		/// <summary>
		/// ISocialLogin entry point for Google. Setting mShouldResolve first lets a failed
		/// connection start the resolution flow. The outcome arrives later in OnConnected or
		/// OnConnectionFailed.
		/// </summary>
		public void HandleGoogleLogin()
		{
            mShouldResolve = true;
            plusClient.Connect();
            try
            {
                if (!plusClient.IsConnecting)
                {
                    plusClient.Connect();
                }
            }
            catch (Java.Lang.Exception e)
            {
                InsightsHelper.Warn(e);
            }
        }

		/// <summary>
		/// ISocialLogin entry point for Facebook, asking for the "email" read permission. It runs
		/// on RegisterActivity.CurrentActivity, which OnCreate and OnResume set to this activity,
		/// and the result comes back through OnActivityResult to the callback manager.
		/// </summary>
		public void HandleFacebookLogin()
		{
            LoginManager.Instance.LogInWithReadPermissions(RegisterActivity.CurrentActivity as Activity, new List<string> { "email" });
        }

        void ClearEmail_Click(object sender, EventArgs e)
		{
            // Emptying the field fires the text-change path, which then shows "Required".
            username.Text = "";
        }

        /// <summary>
        /// Live label for the email field. Non-empty text shows the "Email" label in cloud_red with
        /// the clear button. Empty text shows "Required" in the error color, announces it and hides
        /// the clear button. Right after a tab switch it only hides the clear button and clears the
        /// skip flag.
        /// </summary>
        private void OnUserNameTextChange()
        {
            if (isTabSwitched)
            {
                isTabSwitched = false;
                clearEmail.Visibility = ViewStates.Gone;
                return;
            }
            if (username.Text.Length > 0)
            {
                username_error.Text = "Email";
                username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_red, this));
                username_error.Visibility = ViewStates.Visible;
                clearEmail.Visibility = ViewStates.Visible;
            }
            else
            {
                username_error.Text = "Required";
                username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                username_error.Visibility = ViewStates.Visible;
                username.AnnounceForAccessibility("Email Required");
                clearEmail.Visibility = ViewStates.Gone;
            }
            
        }

        /// <summary>
        /// Full email check when focus changes. An invalid result shows its message and announces
        /// it, prefixed with "Email" when the message contains "Required". A valid result shows the
        /// label in the normal text color. A null result shows the label in cloud_red.
        /// </summary>
        private void OnUserNameFocusChange()
        {
            if (isTabSwitched)
            {
                isTabSwitched = false;
                return;
            }
            var validationresult = ValidationHelpersAndroid.ValidateEmail(username.Text);
            if (validationresult != null)
            {
                if (!validationresult.IsValid)
                {
                    username_error.Text = validationresult.ValidationMessage;
                    username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                    username_error.Visibility = ViewStates.Visible;
                    if (validationresult.ValidationMessage.Contains("Required"))
                    {
                        username.AnnounceForAccessibility($"Email{validationresult.ValidationMessage}");
                    }
                    else
                    {
                        username.AnnounceForAccessibility(validationresult.ValidationMessage);
                    }
                    return;
                }
                else
                {
                    username_error.Text = "Email";
                    username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_reviews_primary_text, this));
                    username_error.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                username_error.Text = "Email";
                username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_red, this));
                username_error.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Same live-label behavior as the email field, without a clear button. Empty text shows
        /// "Required", and any text restores the "Password" label.
        /// </summary>
        private void OnPassWordTextChange()
        {
            if (isTabSwitched)
            {
                isTabSwitched = false;
                return;
            }
            if (password.Text.Length > 0)
            {
                password_error.Text = "Password";
                password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_red, this));
                password_error.Visibility = ViewStates.Visible;
            }
            else
            {
                password_error.Text = "Required";
                password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                password_error.Visibility = ViewStates.Visible;
                password.AnnounceForAccessibility("Password Required");
            }
        }

        /// <summary>
        /// The password rules depend on signInMode. SignIn uses the Login rules, and every other
        /// value, including the unset 0, uses the CreateAccount rules.
        /// </summary>
        private void OnPassWordFocusChange()
        {
            if (isTabSwitched)
            {
                isTabSwitched = false;
                return;
            }
            ValidationResult validationresult = null;
            if (signInMode == SignInMode.SignIn)
            {
                validationresult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.Login);
            }
            else
            {
                validationresult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.CreateAccount);
            }
            if (validationresult != null)
            {
                if (!validationresult.IsValid)
                {
                    password_error.Text = validationresult.ValidationMessage;
                    password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                    password_error.Visibility = ViewStates.Visible;
                    if (validationresult.ValidationMessage.Contains("Required"))
                    {
                        password.AnnounceForAccessibility($"Password{validationresult.ValidationMessage}");
                    }
                    else
                    {
                        password.AnnounceForAccessibility(validationresult.ValidationMessage);
                    }
                    return;
                }

                else
                {
                    password_error.Text = "Password";
                    password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_reviews_primary_text, this));
                    password_error.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                password_error.Text = "Password";
                password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_red, this));
                password_error.Visibility = ViewStates.Visible;
            }
		}
        
        /// <summary>
        /// The base call runs first, and Google and Facebook results are then told apart by request
        /// code.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // For both Google request codes the pending resolution is cleared. Ok reconnects if
            // needed. Canceled returns and leaves mShouldResolve unchanged. Ok and any other
            // result then clear mShouldResolve and connect again, so a further failure does not
            // relaunch resolution.
            if (requestCode == REQUEST_CODE_SIGN_IN || requestCode == REQUEST_CODE_GET_GOOGLE_PLAY_SERVICES)
            {
                mIsResolving = false;

                if (resultCode == Result.Ok)
                {
                    if (!plusClient.IsConnected)
                    {
                        plusClient.Reconnect();
                    }
                }
                else if(resultCode  == Result.Canceled)
				{
                    return;
				}
                mShouldResolve = false;
                plusClient.Connect();
                return;
            }

            // Every other request code goes to the Facebook SDK, which is how its login result
            // reaches FacebookCallback.
            if (callbackManager != null)
                callbackManager.OnActivityResult(requestCode, System.Convert.ToInt32(resultCode), data);
        }
        
        /// <summary>
        /// Sends a provider token to SocialService with a context that defaults to "CREATE": the
        /// Google path passes "SIGNIN" and Facebook passes none. A non-null FdUserId refreshes the
        /// login and leaves through DisplayMainActivity. Otherwise the result message, or the
        /// response's errors, are shown.
        /// </summary>
        public async void DoSocialLogin(string accessToken, string provider, string context = null)
        {
            if (context == null)
            {
                context = "CREATE";
            }
            bool isCreatingAccount = false;
            SocialLoginResponse socialResponse = await SocialService.Instance.SocialConnect(accessToken, provider, context);

			// On "NOMATCH" the user is offered account creation. Declining signs out of Facebook,
			// or revokes Google access and disconnects the shared client.
			if (socialResponse.ResultAction == "NOMATCH")
			{
				if (await AlertHelper.ShowAlert(socialResponse.ResultMessage, "Would you like to create an account with your Social Id?", new string[] { "Create Account", "No thanks" })
						.ClickedButtonTask == "Create Account")
				{
					// The nested call is not awaited, so this call goes on to the checks below at
					// once. isCreatingAccount stops it from showing its own alert while the nested
					// call runs.
					DoSocialLogin(accessToken, provider, "CREATE");
					isCreatingAccount = true;
				}
				else
				{
					if (provider == "facebook")
					{
						LoginManager.Instance.LogOut();
					}
					else if (provider == "google")
					{
                        await PlusClass.AccountApi.RevokeAccessAndDisconnect(plusClient);
                    }
				}
			}

            if (socialResponse.FdUserId != null)
            {
                await AccountService.Instance.LoginRefresh(null);
                DisplayMainActivity();
            }
			else if (!isCreatingAccount)
			{
                if (!string.IsNullOrEmpty(socialResponse.ResultMessage))
                {
                    AlertHelper.ShowAlert(socialResponse.ResultMessage);
                }
                else if (socialResponse.HasErrors)
                {
				    FdAlertHelper.ShowResponseAlert(socialResponse);
                }
			}

        }

        /// <summary>
        /// The Show/Hide toggle is visible only while the password field has focus.
        /// </summary>
        void Password_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            try
            {
                if (e.HasFocus)
                    showHide.Visibility = ViewStates.Visible;
                else
                    showHide.Visibility = ViewStates.Gone;
            }
            catch (Java.Lang.Exception e1)
            {
                InsightsHelper.Warn(e1);
            }
        }

        void ShowHide_Click(object sender, EventArgs e)
        {

            try
            {
                // The toggle's current label picks the branch. A null transformation shows plain
                // text, and a new PasswordTransformationMethod masks it again.
                if (showHide.Text == "Show")
                {
                    password.TransformationMethod = null;
                    showHide.Text = "Hide";
                }
                else
                {
                    password.TransformationMethod = new PasswordTransformationMethod();
                    showHide.Text = "Show";
                }
            }
            catch (Java.Lang.Exception e1)
            {
                InsightsHelper.Warn(e1);
            }
        }

        /// <summary>
        /// Restyles the two tabs and swaps the controls for sign-in or account creation, then
        /// checks the password again with that tab's rules. isTabSwitched is set first so the
        /// handlers skip the text change that setting username.Text may cause.
        /// </summary>
        void SwitchTab(SignInMode mode)
        {
            var validationresult = default(ValidationResult);
            isTabSwitched = true;
            if (mode == SignInMode.SignIn) // SIGN IN
            {
                signUpMode = false;
                login_button_tab.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                sign_up_button_tab.SetBackgroundColor(Color.ParseColor("#F1EDEF"));
                login_button_tab.SetTextColor(Color.ParseColor("#408245"));
                sign_up_button_tab.SetTextColor(Color.ParseColor("#909090"));
                loginActionButton.Text = "Sign In";
                signInMode = SignInMode.SignIn;
                fbLoginButton.Click += HandleFacebookLogin;
                googleButton.Click += HandleGoogleLogin;
                min_length_password.Visibility = ViewStates.Gone;
                signwith_fbgooglefk.Visibility = ViewStates.Visible;
                signwith_fbgoogle.Visibility = ViewStates.Gone;
                forgotPassword.Visibility = ViewStates.Visible;
                Register.Visibility = ViewStates.Gone;
                termsLink.Visibility = ViewStates.Gone;
                // Going back to sign-in restores the email saved when the create-account tab
                // cleared the field, but only if the field is still empty.
                if (username.Text == "")
                    username.Text = userNameStoredText;

                validationresult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.Login);
            }
            else if (mode == SignInMode.CreateAccount) // REGISTER
            {
                signUpMode = true;
                login_button_tab.SetBackgroundColor(Color.ParseColor("#F1EDEF"));
                sign_up_button_tab.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
                login_button_tab.SetTextColor(Color.ParseColor("#909090"));
                sign_up_button_tab.SetTextColor(Color.ParseColor("#408245"));                
                loginActionButton.Text = "Create Account";
                signInMode = SignInMode.CreateAccount;
                min_length_password.Visibility = ViewStates.Visible;
                signwith_fbgooglefk.Visibility = ViewStates.Gone;
                FindViewById<ImageButton>(Resource.Id.fbLoginButton).Click += HandleFacebookLogin;
                FindViewById<ImageButton>(Resource.Id.googleButton).Click += HandleGoogleLogin;
                FindViewById<ImageButton>(Resource.Id.fbLoginButton).ContentDescription = "Facebook Login";
                FindViewById<ImageButton>(Resource.Id.googleButton).ContentDescription = "Google Plus Login";
                signwith_fbgoogle.Visibility = ViewStates.Visible;
                forgotPassword.Visibility = ViewStates.Gone;
                Register.Visibility = ViewStates.Visible;
                termsLink.Visibility = ViewStates.Visible;
                evderio_login_logo_container.Visibility = ViewStates.Gone;
                // Saves the typed email before clearing it, so the create-account tab starts with
                // an empty field.
                userNameStoredText = username.Text;
                username.Text = "";
                validationresult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.CreateAccount);
            }

			// For example, with "Sign In" the description becomes "Sign InButton" and the
			// announcement "Sign InActivated".
			loginActionButton.ContentDescription = $"{ loginActionButton.Text }Button";
			loginActionButton.AnnounceForAccessibility($"{ loginActionButton.Text }Activated");


			// An invalid password is flagged only when some text is present, so switching tabs
			// with an empty field does not show "Required". A null result shows the plain label.
			if (validationresult != null)
            {
                if (!validationresult.IsValid && password.Text.Length > 0)
                {
                    password_error.Text = validationresult.ValidationMessage;
                    password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                    password_error.Visibility = ViewStates.Visible;
                }
            }
            else
			{
				password_error.Text = "Password";
				password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.cloud_red, this));
				password_error.Visibility = ViewStates.Visible;
			}
		}

        /// <summary>
        /// Submit handler. It checks the email and the password with the current mode's rules,
        /// announces and displays each failure, and calls HandleSignInTouch only if neither failed.
        /// </summary>
        void DoLogin(object sender, EventArgs e)
        {

            var emailResult = ValidationHelpersAndroid.ValidateEmail(username.Text);
            // A null email result does not block submission; only an explicit invalid result does.
            if (emailResult != null && !emailResult.IsValid)
            {
                username.AnnounceForAccessibility($"Email ID{emailResult.ValidationMessage}");
            }

            var passwordResult = default(ValidationResult);
            if (signInMode == SignInMode.SignIn)
            {
                passwordResult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.Login);
            }
            else
            {
                passwordResult = ValidationHelpersAndroid.ValidatePassword(password.Text, HelperMethods.AccessMode.CreateAccount);
            }
            if (passwordResult != null && !passwordResult.IsValid)
            {
                password.AnnounceForAccessibility($"Password{passwordResult.ValidationMessage}");
            }

            var HasError = false;

            if (emailResult != null && !emailResult.IsValid)
            {
                username_error.Text = emailResult.ValidationMessage;
                username_error.Visibility = ViewStates.Visible;
                username_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                HasError = true;
            }

            if (passwordResult != null)
            {
                if (!passwordResult.IsValid)
                {
                    password_error.Text = passwordResult.ValidationMessage;
                    password_error.Visibility = ViewStates.Visible;
                    password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                    HasError = true;
                }
            }
            else if (this.password.Text.Length == 0)
            {
                password_error.Text = "Required";
                password_error.Visibility = ViewStates.Visible;
                password_error.SetTextColor(HelperMethods.GetColor(Resource.Color.color_error, this));
                HasError = true;
            }
            if (HasError)
            {                
                return;
            }
            HandleSignInTouch();
        }

        /// <summary>
        /// Hides the keyboard and shows the spinner, then records the user name on AccountService
        /// before calling Login for SignIn mode or Register for any other value. The response is
        /// passed to RespondAfterLogin, which hides the spinner in its error and success branches.
        /// </summary>
        async void HandleSignInTouch()
        {            
            HelperMethods.HideKeyboard(this);
            login_spinner.Visibility = ViewStates.Visible;
            AccountService.Instance.CurrentUserName = username.Text;
            LoginResponse result;
            if (signInMode == SignInMode.SignIn)
            {
                result = await AccountService.Instance.Login(username.Text, password.Text);
            }
            else
            {
                result = await AccountService.Instance.Register(username.Text, password.Text);
            }
            RespondAfterLogin(result);
        }

        /// <summary>
        /// Handles the response from Login or Register. A social response with no ResultAction
        /// returns at once, and a NoMatch action offers account creation and then returns.
        /// Otherwise an error response shows alerts, and a successful one runs initialization, the
        /// terms check and navigation.
        /// </summary>
        async void RespondAfterLogin(LoginResponse loginResponse, string errorMessage = null)
        {
			if (loginResponse is SocialLoginResponse socialResponse)
			{
				if (socialResponse.ResultAction == null)
				{
					return;
				}
				else if (string.Equals(socialResponse.ResultAction, ResultActions.NoMatch))
				{
                    login_spinner.Visibility = ViewStates.Gone;
                    if (
						await AlertHelper.ShowAlert(socialResponse.ResultMessage,
							"Would you like to create an account with your Social Id?",
							new string[] { "Yes", "No thanks" })
						.ClickedButtonTask == "Yes")
					{
						signInMode = SignInMode.CreateAccount;
						if (string.Equals(provider, "facebook"))
						{
							DoSocialLogin(AccessToken.CurrentAccessToken.Token, "facebook", "CREATE");
						}
						else
						{
							DoSocialLogin(AccessToken.CurrentAccessToken.Token, "google", "CREATE");
						}
					}
					else
					{
						if (string.Equals(provider, "facebook"))
						{
							googleButton.Enabled = false;
						}
						else
						{
							googleButton.Enabled = false;
						}
					}
					return;
				}
            }
            // Sign-in errors show the generic response alert. Create-account errors whose text
            // contains "already exists" show a dialog with cancel, reset-password and
            // switch-to-sign-in choices.
            if (loginResponse.HasErrors)
            {
                login_spinner.Visibility = ViewStates.Gone;
                _signInAttempts++;
                if (signInMode == SignInMode.SignIn)
                {
                    FdAlertHelper.ShowResponseAlert(loginResponse);
				}
				else
				{
                    if (loginResponse.ErrorString.Contains("already exists"))
                    {
                        var forgotAlert = new Android.App.AlertDialog.Builder(this);
                        var view = LayoutInflater.Inflate(Resource.Layout.EntryExistPopup, null);
                        forgotAlert.SetView(view);
                        var alertshow = forgotAlert.Show();
                        alertshow.Window.SetBackgroundDrawable(GetDrawable(Resource.Drawable.simple_boarder));
                        // The dialog can only be closed through its buttons.
                        alertshow.SetCancelable(false);

                        var cancel = view.FindViewById<Button>(Resource.Id.fd_button_cancel);
                        var resetPasswordButton = view.FindViewById<Button>(Resource.Id.resetCreateNew);
                        // The locals are swapped against their ids: the button with id
                        // resetCreateNew opens ForgotPassword, and the one with id
                        // resetPasswordButton switches to the sign-in tab.
                        var createnewentry = view.FindViewById<Button>(Resource.Id.resetPasswordButton);

                        cancel.Click -= null;
                        resetPasswordButton.Click -= null;
                        createnewentry.Click -= null;
                        
                        cancel.Click += (object a, EventArgs b) =>
                        {
                            alertshow.Dismiss();                            
                        };
                        
                        resetPasswordButton.Click += (object a, EventArgs b) =>
                        {
                            alertshow.Dismiss();
                            ForgotPassword();
                        };

                        createnewentry.Click += (object a, EventArgs b) =>
                        {
                            alertshow.Dismiss();
                            SwitchTab(SignInMode.SignIn);
                        };
                    }
                    else
                    {
                        FdAlertHelper.ShowResponseAlert(loginResponse);
                    }
                }
            }
            else
            {
                // Initialization starts with a fresh CancellationTokenSource and is awaited only
                // when the caller asked for it through waitForInitialization.
                var initializationTask = AccountService.Instance.InitializeAllUserDataWithCancellationToken(new CancellationTokenSource());
                if (waitForInitialization)
                    await initializationTask;
                // Terms popup. Only a non-null result without errors sets AcknowledgedTerms to
                // true. Anything else sets it to false, and navigation below goes ahead either
                // way.
                if (!AccountService.Instance.AcknowledgedTerms)
                {
                    TCPopupFragment termsPopupView = new TCPopupFragment();
                    termsPopupView.Show(SupportFragmentManager, null);

                    termsPopupView.Cancelable = true;

                    FdResponse result = await termsPopupView.ClickedButtonTask;
                    if (result?.HasErrors == false)
                    {
                        AccountService.Instance.AcknowledgedTerms = true;
                        termsPopupView.Dismiss();
                    }
                    else
                    {
                        AccountService.Instance.AcknowledgedTerms = false;
                    }
                }
                login_spinner.Visibility = ViewStates.Gone;
                // Checked in order: a set mode finishes with Ok through DisplayAddToCart, then a
                // non-empty source finishes with Ok, then the delivery-pass flag finishes with Ok,
                // and otherwise the main activity opens. A null FdUserId leaves the user on this
                // screen.
                if (loginResponse.FdUserId != null)
                {
                    if (mode != HelperMethods.AccessMode.None)
                    {
                        DisplayAddToCart();
                    }
                    else if (!string.IsNullOrEmpty(source))
                    {
                        SetResult(Result.Ok, new Intent());
                        Finish();
                        OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
                    }
                    else if (isCalledFromDP)
                    {
                        SetResult(Result.Ok);
                        Finish();
                        OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
                    }
                    else
                    {
                        DisplayMainActivity();
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the customer agreement and shows its Detail text in a dialog tagged
        /// "AccountTermsOfUse". Java exceptions are logged.
        /// </summary>
        async void ShowAgreement(object sender, EventArgs e)
        {
            try
            {
                var result = await HelpTopicsService.Instance.GetCustomerAgreementInfo();
                var fragment = new AccountTermsDialogFragment(result.Detail);
                var ft = SupportFragmentManager.BeginTransaction();
                fragment.Show(ft, "AccountTermsOfUse");
            }
            catch (Java.Lang.Exception e1)
            {
                InsightsHelper.Warn(e1);
            }
        }

        /// <summary>
        /// Resets mode, returns Ok with an empty intent to the caller and slides the screen out.
        /// </summary>
        void DisplayAddToCart()
        {
            mode = HelperMethods.AccessMode.None;
            var intent = new Intent();
            SetResult(Result.Ok, intent);
            Finish();
            OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
        }

        /// <summary>
        /// Used after a successful login that is not a password login routed by RespondAfterLogin.
        /// When the screen was opened with a mode, a source or the delivery-pass flag, it finishes
        /// with Result.Canceled. Otherwise it starts BottomNavigationMainActivity with the
        /// "TransitionedFromSplashScreen" extra and finishes.
        /// </summary>
        void DisplayMainActivity()
        {
            if (mode != HelperMethods.AccessMode.None)
            {
                mode = HelperMethods.AccessMode.None;
                SetResult(Result.Canceled);
                Finish();
                OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
            }
            else
            {
                 if (!string.IsNullOrEmpty(source))
                 {
                    var intent1 = new Intent();
                    SetResult(Result.Canceled, intent1);
                    Finish();
                    OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
                    return;
                }
                else if (isCalledFromDP)
                {                    
                    SetResult(Result.Canceled);
                    Finish();
                    OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
                    return;
                }
                else
                {
                    var intent = new Intent(ApplicationContext, typeof(BottomNavigationMainActivity));
                    intent.PutExtra("TransitionedFromSplashScreen", true);
                    StartActivity(intent);
                    Finish();
                }
            }
        }

        /// <summary>
        /// Uses the same bottom slide animation as the other exits.
        /// </summary>
        public override void OnBackPressed()
        {
            base.OnBackPressed();
            OverridePendingTransition(Resource.Animation.activity_slide_in_bottom, Resource.Animation.activity_slide_out_bottom);
        }
        /// <summary>
        /// Adapts the Facebook SDK's Java callback interface to settable C# delegates. Each
        /// delegate is read into a local before the null check, and an unset handler is skipped.
        /// OnSuccess casts the Java result to TResult with JavaCast.
        /// </summary>
        public class FacebookCallback<TResult> : Java.Lang.Object, IFacebookCallback
               where TResult : Java.Lang.Object
        {
            public System.Action HandleCancel { get; set; }
            public System.Action<FacebookException> HandleError { get; set; }
            public System.Action<TResult> HandleSuccess { get; set; }

            public void OnCancel()
            {
                var c = HandleCancel;
                if (c != null)
                    c();
            }

            public void OnError(FacebookException error)
            {
                var c = HandleError;
                if (c != null)
                    c(error);
            }

            public void OnSuccess(Java.Lang.Object result)
            {
                var c = HandleSuccess;
                if (c != null)
                    c(result.JavaCast<TResult>());
            }
        }

        /// <summary>
        /// Replaces the loginFragmentParent view with the forgot-password fragment, pre-filled with
        /// the current email. It is added to the back stack, so Back returns to the login view.
        /// </summary>
        public void ForgotPassword()
        {
            if (!IsFinishing)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                var fragment = new ForgotPasswordFragment(username.Text);
                transaction.Replace(Resource.Id.loginFragmentParent, fragment);
                transaction.AddToBackStack(null);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Button-click form of the Facebook login, started on this activity directly.
        /// </summary>
        void HandleFacebookLogin(object sender, EventArgs e)
        {            
            LoginManager.Instance.LogInWithReadPermissions(this, new List<string> { "email" });
        }

        /// <summary>
        /// Registers this activity for connection and failure callbacks and asks for the Plus API,
        /// its login and profile scopes, and the "email" scope.
        /// </summary>
        GoogleApiClient BuildGoogleApiClient()
        {
            return new GoogleApiClient.Builder(this)
                .AddConnectionCallbacks(this)
                .AddOnConnectionFailedListener(this)
                .AddApi(PlusClass.API)
                .AddScope(PlusClass.ScopePlusLogin)
                .AddScope(PlusClass.ScopePlusProfile)
                .AddScopeNames(new[] { "email" })
                .Build();
        }

        /// <summary>
        /// Click form of Google sign-in. The spinner is shown and hidden within this call, because
        /// Connect returns before the connection completes; the result comes later through the
        /// callbacks.
        /// </summary>
        void HandleGoogleLogin(object sender, EventArgs e)
        {
            mShouldResolve = true;
            login_spinner.Visibility = ViewStates.Visible;
            plusClient.Connect();
            try
            {
                if (!plusClient.IsConnecting)
                {
                    plusClient.Connect();
                }
            }
            catch (Java.Lang.Exception e1)
            {
                InsightsHelper.Warn(e1);
            }
            login_spinner.Visibility = ViewStates.Gone;
        }

        #region GoogleApiClient.IConnectionCallbacks implementation

        /// <summary>
        /// The connection is up, so no resolution is pending or needed, and the flow moves on to
        /// the permission check and token fetch.
        /// </summary>
        public void OnConnected(Bundle connectionHint)
        {
            mShouldResolve = false;
            mIsResolving = false;
            TryGetPermissions();
        }

        /// <summary>
        /// Below API 23 permissions are granted at install, so the token is fetched directly.
        /// </summary>
        void TryGetPermissions()
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                ConnectWithToken();
            }
            else
            {
                GetAccountsPermission();
            }
        }


		/// <summary>
		/// Blocking token fetch, so ConnectWithToken runs it off the UI thread. It returns an empty
		/// string when the Plus API is not connected. On a Java exception it alerts on the UI
		/// thread and returns null.
		/// </summary>
		string GoogleToken()
		{            
			try
			{
				var TokenString = "oauth2:https://www.googleapis.com/auth/plus.login https://www.googleapis.com/auth/plus.me";
				var idc = string.Empty;
				if (plusClient.HasConnectedApi(PlusClass.API))
				{
					idc = GoogleAuthUtil.GetToken(this, PlusClass.AccountApi.GetAccountName(plusClient), TokenString);
				}
				return idc;
			}
			catch (Java.Lang.Exception e)
			{
				Console.WriteLine(e.Message);
				RunOnUiThread(() => AlertHelper.ShowAlert("Unable to sign in at this time."));
				return null;
			}
		}

        void GetAccountsPermission()
        {
            // Without the permission a request is made, and the flow continues in
            // OnRequestPermissionsResult.
            if (CheckSelfPermission(Android.Manifest.Permission.GetAccounts) != Permission.Granted)
            {
                RequestPermissions(Permissions, RequestAccountsAccess);
            }
            else
            {
                ConnectWithToken();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            // The flow continues only when the first result is granted. A denial or an empty
            // result array ends Google sign-in with no message.
            if (requestCode == RequestAccountsAccess && grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                ConnectWithToken();
            }
        }

        /// <summary>
        /// Runs GoogleToken on a background task. Both null and empty results stop here. A usable
        /// token is sent to DoSocialLogin with the "SIGNIN" context.
        /// </summary>
        async void ConnectWithToken()
        {
            string token = "";
            await Task.Factory.StartNew(() =>
            {
                token = GoogleToken();
            });
            if (!string.IsNullOrWhiteSpace(token))
            {
                DoSocialLogin(token, "google", "SIGNIN");
            }
        }

        /// <summary>
        /// Reconnects right away whatever the suspension cause.
        /// </summary>
        public void OnConnectionSuspended(int cause)
        {
            plusClient.Connect();
        }

        #endregion

        #region GoogleApiClient.IOnConnectionFailedListener implementation

        /// <summary>
        /// Acts only for a user-started attempt with no resolution already open; with
        /// mShouldResolve cleared, failures are ignored. A resolvable failure opens the resolution
        /// screen under REQUEST_CODE_SIGN_IN for OnActivityResult. An unresolvable one shows an
        /// alert.
        /// </summary>
        public void OnConnectionFailed(ConnectionResult result)
        {
            if (!mIsResolving && mShouldResolve)
            {
                if (result.HasResolution)
                {
                    try
                    {
                        result.StartResolutionForResult(this, REQUEST_CODE_SIGN_IN);
                        mIsResolving = true;
                    }
                    catch (IntentSender.SendIntentException)
                    {
                        mIsResolving = false;
                        plusClient.Connect();

                    }
                }
                else
                {
                    AlertHelper.ShowAlert("Unable to sign in at this time.");
                }
            }
        }

        #endregion

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            // The toolbar's Up button is treated as a back press, including its slide animation,
            // before the base handling runs.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Neither member is 0, so a field of this type left at its default equals neither SignIn
        /// nor CreateAccount.
        /// </summary>
        public enum SignInMode
        {
            SignIn = -98,
            CreateAccount = -97
        }
    }
}
