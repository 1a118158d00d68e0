/*
 * Runs a password-reset screen. The user enters an email, which is checked against a pattern, and
 * the account service is asked to send a reset email. On success, the same view switches in place
 * to a "check your email" state in which the submit button reads Contact Us. The close icon
 * restores the first state and removes the fragment. The Contact Us button and the need-assistance
 * text both open FDRContactUsFragment through SubmitButtonsImplementation, and callfrom picks the
 * container, whether the header shows, and the toolbar title restored in OnDestroy.
 */
using Android.OS;
using BELLERIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.AppCompat.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{
    public class ForgotPasswordFragment : BaseFragment
    {
        private EditText edit_email;
        private TextView btn_submit;
        private TextView error_text;
        private TextView title_forgetPswd;
        private TextView desc_forgetPswd;
        private TextView needassist_contactus;
        private TextView needassist_submit;
        private View seperator_view;
        private ImageView cross_image;
        private ProgressBar forgertpwd_spinner;
        private RelativeLayout forget_password_layout;

        #region DeclarationsOf MyAccount ToolBar items

        private LinearLayout header_section;

        #endregion

        /// <summary>
        /// An empty value means the screen was opened from sign-in. OnDestroy checks for
        /// "EditEmail" and "EditPassword". The value is read in OnCreateView, so it must be set
        /// before the view is created.
        /// </summary>
        public string callfrom = "";
        private string emailId;
        private Bundle bundle;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The parameterless constructor passes "", so emailId is empty rather than null and the
        /// email box is set to an empty string.
        /// </summary>
        public ForgotPasswordFragment() : this("") { }

        public ForgotPasswordFragment(string emailId = null)
        {
            this.emailId = emailId;
        }

        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        private View view;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_forgot_password, container, false);
            edit_email =  (EditText)view.FindViewById(Resource.Id.txt_email);
            btn_submit =  (TextView)view.FindViewById(Resource.Id.btn_submit);
            error_text =  (TextView)view.FindViewById(Resource.Id.txt_error);
            title_forgetPswd =  (TextView)view.FindViewById(Resource.Id.textview_forgot_password_title);
            desc_forgetPswd =  (TextView)view.FindViewById(Resource.Id.txt_forgot_password_desc);
            needassist_contactus =  (TextView)view.FindViewById(Resource.Id.needassit_contactus_textview);
            needassist_submit =  (TextView)view.FindViewById(Resource.Id.need_assist_textview);
            seperator_view = view.FindViewById(Resource.Id.separatorView);
            cross_image =  (ImageView)view.FindViewById(Resource.Id.imageviewBack);
            forgertpwd_spinner =  (ProgressBar)view.FindViewById(Resource.Id.forget_password_main_progressbar);
            forget_password_layout = view.FindViewById<RelativeLayout>(Resource.Id.forget_password_main_layout);

            #region Set SpanableString
            if (BusinessPlatform.IsFDR)
            {
                var tosservice = Resources.GetString(Resource.String.sign_in_need_assist_tos);
                var ss = new SpannableString(tosservice);
                // Colors the resource text from index 25 to its end with the FDR color. The string
                // must be longer than 25 characters for this range to be valid.
                ss.SetSpan(new ForegroundColorSpan(HelperMethods.GetColor(Resource.Color.color_FDR, Activity)), 25, tosservice.Length, SpanTypes.ExclusiveExclusive);
                needassist_submit.TextFormatted = ss;
            }
            #endregion

            header_section = (LinearLayout)view.FindViewById(Resource.Id.linearLayout_header);

            if (emailId != null)
            {
                edit_email.Text = emailId;
            }

            if (callfrom != "")
            {
                header_section.Visibility = ViewStates.Gone;
            }
            else
            {
                header_section.Visibility = ViewStates.Visible;
            }
            edit_email.BeforeTextChanged += (sender, e) =>
            {
                error_text.Visibility = ViewStates.Gone;
            };

            // The container id depends on the login state and is handed to the contact fragment as
            // its Arguments in SubmitButtonsImplementation.
            bundle = new Bundle();
            if (AccountService.Instance.IsLoggedIn)
            {
                bundle.PutInt("ContainerId", Resource.Id.MyAccount_Container);
            }
            else
            {
                bundle.PutInt("ContainerId", Resource.Id.FDR_SignIn_Container);
            }

            #region SubmitTextviewClick
            needassist_submit.Click += (sender, e) =>
            {
                SubmitButtonsImplementation();

            };
            #endregion

            #region SubmitClick
            btn_submit.Click += async (sender, e) =>
            {
                //This is for hiding the softkeyboard automatically when user clicks on the Submit button
                var manager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
                manager.HideSoftInputFromWindow(edit_email.WindowToken, HideSoftInputFlags.NotAlways);
                // The button label doubles as the screen's state. After a successful send it reads
                // "Contact Us", so a second tap opens the contact form instead of sending again;
                // changing that label text would break this branch.
                if (btn_submit.Text.Contains("Contact Us"))
                {
                    SubmitButtonsImplementation();
                }
                else if (isValidEmail())
                {
                    forgertpwd_spinner.Visibility = ViewStates.Visible;
                    // The same trimmed text that passed isValidEmail is sent to the service.
                    var service = await AccountService.Instance.ForgotPassword(edit_email.Text.Trim());
                    if (service.HasErrors)
                    {
                        error_text.Visibility = ViewStates.Visible;
                        error_text.Text = service.ErrorString;
                    }
                    else
                    {
                        //Email sent and updated text
                        title_forgetPswd.Text = "CHECK YOUR EMAIL";
                        desc_forgetPswd.Text = "If you don't receive this email, please check your junk mail folder";
                        edit_email.Visibility = ViewStates.Gone;
                        btn_submit.Text = "Contact Us";
                        needassist_submit.Visibility = ViewStates.Gone;
                        needassist_contactus.Visibility = ViewStates.Visible;
                        seperator_view.Visibility = ViewStates.Gone;

                    }
                    // The spinner is hidden after both the error and the success outcome.
                    forgertpwd_spinner.Visibility = ViewStates.Gone;
                }
                else
                {
                    error_text.Visibility = ViewStates.Visible;
                    error_text.Text = "Please enter Valid email address.";
                    error_text.AnnounceForAccessibility(error_text.Text);
                }

            };

            #endregion

            #region CloseClick
            // Every text and visibility is reset to the first state before removal, so the fields
            // start fresh if this instance is shown again.
            cross_image.Click += (sender, e) =>
            {
                //Original email state
                title_forgetPswd.Text = "No Worries.";
                desc_forgetPswd.Text = "We'll email you a link to retrieve your password.";
                edit_email.Visibility = ViewStates.Visible;
                edit_email.Text = "";
                btn_submit.Text = "SUBMIT";
                needassist_submit.Visibility = ViewStates.Visible;
                needassist_contactus.Visibility = ViewStates.Gone;
                seperator_view.Visibility = ViewStates.Visible;
                error_text.Visibility = ViewStates.Gone;


                if (IsAdded)
                {
                    // The transaction removes this fragment through its own FragmentManager
                    // instead of popping a back stack entry.
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    transaction.Remove(this);
                    transaction.Commit();
                }
            };
            #endregion



            // The activity may have no toolbar with this id, so the title is set only if one is
            // found.
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null) { 
                toolbar.Title = "FORGOT PASSWORD"; 
            }
            return view;
        }

        private void SubmitButtonsImplementation()
        {
            var transaction = FragmentManager.BeginTransaction();
            var obj = new FDRContactUsFragment();
            if (IsAdded)
            {
                obj.Arguments = bundle;
                // With an empty callfrom, the contact form goes into SignIn_Container through this
                // fragment's manager and is marked "FromLoginFragment". Otherwise it goes into
                // MyAccount_Container through the activity's manager, under the back stack name
                // "FORGOT PASSWORD". Both branches use the tag "ContactUsFragment", which
                // MessageSuccessFragment looks up later.
                if (callfrom == "")
                {
                    obj.callfrom = "FromLoginFragment";
                    transaction.SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
                    transaction.Replace(Resource.Id.SignIn_Container, obj, "ContactUsFragment");
                    transaction.AddToBackStack(null);
                    transaction.Commit();
                }
                else
                {

                    Activity.SupportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.slide_in_right, Resource.Animation.slide_out_left, Resource.Animation.slide_in_left, Resource.Animation.slide_out_right)
                        .Replace(Resource.Id.MyAccount_Container, obj, "ContactUsFragment")
                        .AddToBackStack("FORGOT PASSWORD")
                        .Commit();
                }
            }
        }

        //Method for Email validation
        private bool isValidEmail()
        {
            var email = edit_email.Text.Trim();
            string emailPattern = "^([\\w\\.\\-\\+]+)@([\\w\\-]+)((\\.(\\w){2,})+)$";
            bool result = false;

            if (Regex.Match(email, emailPattern).Success)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        //If we will come back from this screen and we are coming from 
        //edit email or edit password then we need to change the 
        //toolbar title back to the edit email or change password title.
        public override void OnDestroy()
        {
            base.OnDestroy();
            // The toolbar is looked up again if OnCreateView did not find it. Only the two edit
            // flows get their titles back; any other callfrom leaves the title unchanged.
            if (toolbar == null) toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (callfrom == "EditEmail")
            {
                toolbar.SetTitle(Resource.String.my_account_title_edit_email);
            }
            else if (callfrom == "EditPassword")
            {
                toolbar.SetTitle(Resource.String.my_account_title_change_password);
            }
        }
    }
}
