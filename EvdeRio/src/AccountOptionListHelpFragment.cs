/*
 * Base list screen for help pages, with a live-chat bar and a credit-request section in place of a
 * logout row. OnCreateView inflates the help layout, routes list taps to OnOptionListItemClick and
 * calls the subclass's SetAdapter. It then starts an async check that decides whether the
 * credit-request section shows. Subclasses whose data arrives later call UpdateAdapter to run
 * SetAdapter again on the main thread. The host context is held as IAccountOptionCallback from
 * OnAttach to OnDetach.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using PlatForm = BELLERIA.Data.BusinessPlatform;
using Android.OS;
using AndroidX.AppCompat.Widget;


namespace EvdeRio
{
    using Android.OS;

    public abstract class AccountOptionListHelpFragment : BaseFragment
    {
        private View rootView;
        private ListView optionListView;

        protected Handler mHandler;
        protected IAccountOptionCallback accountOptionsCallback;
        protected RelativeLayout accountHelp_container;
        protected RelativeLayout liveChatLayout;
        protected RelativeLayout creditRequestLayout;
        protected Button creditRequestButton;
        protected TextView txtCreditRequestView;
        protected TextView txtCallEmailView;

        protected abstract void SetAdapter(ListView listView);
        protected abstract void OnOptionListItemClick(object sender, AdapterView.ItemClickEventArgs e);
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This main-looper handler is what UpdateAdapter posts to, so adapter changes run on
            // the UI thread.
            mHandler = new Handler(Looper.MainLooper);
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);
        }
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            try
            {
                // A host that does not implement the interface makes the cast throw; the exception
                // is swallowed and the callback stays null.
                accountOptionsCallback = (IAccountOptionCallback)context;
            }
            catch (System.Exception)
            {
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.account_help_option_list, container, false);
            liveChatLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.live_chat_layout);
            liveChatLayout.Click += Live_chat_Click;
            creditRequestButton = rootView.FindViewById<Button>(Resource.Id.credit_request);
            creditRequestButton.Typeface = FontHelper.PrimaryTypeface;
            txtCreditRequestView = rootView.FindViewById<TextView>(Resource.Id.txt_credit_request);
            txtCreditRequestView.Typeface = FontHelper.PrimaryTypeface;
            txtCallEmailView = rootView.FindViewById<TextView>(Resource.Id.txt_call_email);
            txtCallEmailView.Typeface = FontHelper.SecondaryTypeface;
            creditRequestLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.credit_request_layout);
            optionListView = rootView.FindViewById<ListView>(Resource.Id.account_detail_list);
            optionListView.ItemClick += OnOptionListItemClick;

            accountHelp_container = rootView.FindViewById<RelativeLayout>(Resource.Id.account_help_container);
            // SetAdapter runs before the credit-request check, so the list appears without waiting
            // on the session lookup.
            SetAdapter(optionListView);
            ShowHideCreditRequestView();

            return rootView;
        }
        /// <summary>
        /// OnCreateView does not await this method; the section keeps its layout visibility until
        /// the cached session returns.
        /// </summary>
        private async void ShowHideCreditRequestView()
        {
            var cachedSessionResponse = await SessionService.Instance.GetSessionCheckCached();
            if (cachedSessionResponse != null)
            {
                if (cachedSessionResponse?.Configuration != null && cachedSessionResponse.Configuration.SelfCreditEnabled)
                {
                    // The section shows only at the root of the help flow, when a session exists,
                    // its configuration enables self credit, and the activity back stack is empty.
                    // After one drill-down, BackStackEntryCount is 1, so the section is hidden. If
                    // Activity is null, the null-conditional comparison is false and the section
                    // is hidden too.
                    if (Activity?.SupportFragmentManager?.BackStackEntryCount == 0)
                        creditRequestLayout.Visibility = ViewStates.Visible;
                    else
                        creditRequestLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    creditRequestLayout.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                // With no cached session at all, the credit-request section is hidden.
                creditRequestLayout.Visibility = ViewStates.Gone;
            }
        }

        private void Live_chat_Click(object sender, System.EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity);
        }
        protected virtual bool ShowLogout
        {
            get { return false; }
        }

        protected void UpdateAdapter()
        {
            mHandler.Post(() => { SetAdapter(optionListView); });
        }

        public virtual string Title { get; set; }

        /// <summary>
        /// Clearing the adapter and item-click handler leaves the destroyed list view holding no
        /// reference to this fragment.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            rootView = null;
            if (optionListView != null)
            {
                optionListView.Adapter = null;
                optionListView.ItemClick -= OnOptionListItemClick;
                optionListView = null;
            }
        }
        public override void OnResume()
        {
            base.OnResume();
            // The shared chat flag is read again on each resume, so the bar reflects a session
            // started or ended while paused.
            liveChatLayout.Visibility = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity) ? ViewStates.Visible : ViewStates.Gone;
        }
        public override void OnDetach()
        {
            base.OnDetach();
            accountOptionsCallback = null;
        }
    }
}
