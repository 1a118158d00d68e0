/*
 * Base list screen for account options. It inflates a list layout with a logout row and a
 * live-chat bar, and leaves filling the list and handling taps to subclasses through SetAdapter
 * and OnOptionListItemClick. OnCreateView wires the views and calls SetAdapter once; subclasses
 * whose data arrives later call UpdateAdapter, which runs SetAdapter again through the main-thread
 * handler. The host context is held as IAccountOptionCallback between OnAttach and OnDetach, and
 * OnDestroyView unhooks the list and logout handlers added in OnCreateView.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Talvador.Droid.Shared;
using AndroidX.AppCompat.Widget;
using BELLERIA.Data;
using PlatForm = BELLERIA.Data.BusinessPlatform;

namespace EvdeRio
{
    using Android.OS;

    public abstract class AccountOptionListFragment : BaseFragment
    {
        private View rootView;
        private ListView optionListView;
        private TextView logoutButton;

        protected Handler mHandler;
        protected IAccountOptionCallback accountOptionsCallback;
        protected RelativeLayout account_container;
        protected RelativeLayout liveChatLayout;

        private ProgressBar loadprogresbar;
        protected abstract void SetAdapter(ListView listView);
        protected abstract void OnOptionListItemClick(object sender, AdapterView.ItemClickEventArgs e);
        protected AndroidX.AppCompat.Widget.Toolbar toolbar;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Bound to the main looper so posted work touches views on the UI thread.
            mHandler = new Handler(Looper.MainLooper);
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);
        }
        
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            try
            {
                // If the context does not implement IAccountOptionCallback, the cast throws, the
                // exception is swallowed, and the callback stays null.
                accountOptionsCallback = (IAccountOptionCallback)context;
            }
            catch (System.Exception)
            {
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            rootView = inflater.Inflate(Resource.Layout.account_option_list, container, false);

            optionListView = rootView.FindViewById<ListView>(Resource.Id.account_detail_list);
            optionListView.ItemClick += OnOptionListItemClick;
            logoutButton = rootView.FindViewById<TextView>(Resource.Id.account_logout);
            loadprogresbar = rootView.FindViewById<ProgressBar>(Resource.Id.PB_help_action);
            account_container = rootView.FindViewById<RelativeLayout>(Resource.Id.account_container);
            liveChatLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.live_chat_layout);
            // The chat bar is visible only while the shared "isChatSessionStarted" flag is true;
            // OnResume reads it again so a session started elsewhere shows on return.
            liveChatLayout.Visibility = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity) ? ViewStates.Visible : ViewStates.Gone;
            liveChatLayout.Click += Live_chat_Click;

            // When ShowLogout is false, the logout view's parent is hidden, which removes the
            // whole row, and no click handler is attached.
            if (ShowLogout)
            {
                logoutButton.Typeface = FontHelper.PrimaryTypeface;
                logoutButton.Text = Resources.GetString(Resource.String.account_menu_action_logout);
                if (BusinessPlatform.IsFDR)
                {
                    logoutButton.SetBackgroundResource(Resource.Drawable.account_account_option_logout_background_fdr);
                }
                else
                {
                    logoutButton.SetBackgroundResource(Resource.Drawable.account_account_option_logout_background);
                }
                logoutButton.Click += DoLogout;
            }
            else
            {
                ((View)logoutButton.Parent).Visibility = ViewStates.Gone;
            }
            SetAdapter (optionListView);
            return rootView;
        }

        protected virtual bool ShowLogout
        {
            get { return false; }
        }

        protected void UpdateAdapter()
        {
            // SetAdapter is posted rather than called directly, so it runs on the UI thread after
            // the current work and sees optionListView as it is when the post runs.
            mHandler.Post(() => { SetAdapter(optionListView); });
        }

        public virtual string Title { get; set; }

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
            // The handler is removed only when ShowLogout is true, the same condition under which
            // DoLogout was attached.
            if (logoutButton != null && ShowLogout)
            {
                logoutButton.Click -= DoLogout;
            }
            logoutButton = null;
        }
        
        public override void OnDetach()
        {
            base.OnDetach();
            accountOptionsCallback = null;
        }
        
        private async void DoLogout(object sender, System.EventArgs e)
        {
        }
        private void Live_chat_Click(object sender, System.EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity);
        }
        public override void OnResume()
        {
            base.OnResume();
            liveChatLayout.Visibility = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity) ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
