/*
 * Lists the sub-sections of one help topic section and drills into a chosen one. newInstance packs
 * a title and the section's JSON into the arguments bundle. OnCreate unpacks them into Title and a
 * HelpTopicSectionAdapter, which the base class's OnCreateView hands to SetAdapter. A row tap
 * serializes that sub-section under the same two keys, sets the shared toolbar title, and replaces
 * the help container with an AccountHelpSubSectionListFragment kept on the back stack.
 */
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Core;
using BELLERIA.Data;
using System;
using System.Text;

namespace EvdeRio
{
    using Android.Content;
    using Android.OS;
    using Android.Views;

    /// <summary>
    /// Shows the sub-sections of one help topic section. Tapping a row pushes an
    /// AccountHelpSubSectionListFragment, with that row's entry serialized under the same keys.
    /// </summary>
    public class AccountHelpSectionListFragment : AccountOptionListHelpFragment
    {
        /// <summary>
        /// These key strings match the ones AccountHelpSubSectionListFragment reads, so a tapped
        /// entry passes on unchanged.
        /// </summary>
        private const string KEY_TITLE = "KEY_TITLE";
        private const string KEY_SECTION = "KEY_SECTION";

        protected HelpTopicSectionAdapter adapter;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        public static AccountHelpSectionListFragment newInstance(string title, HelpTopicSection section)
        {
            AccountHelpSectionListFragment f = new AccountHelpSectionListFragment();
            Bundle bundle = new Bundle();
            bundle.PutString(KEY_TITLE, title);
            bundle.PutString(KEY_SECTION, JsonHelper.Serialize(section));
            f.Arguments = bundle;
            return f;

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);
            if (Arguments != null)
            {
                Title = Arguments.GetString(KEY_TITLE);
                // If the JSON is missing or fails to parse, the exception is swallowed and adapter
                // stays null, so the list gets no adapter and shows no rows.
                try
                {
                    adapter = new HelpTopicSectionAdapter(Activity, JsonHelper.Deserialize<HelpTopicSection>(Arguments.GetString(KEY_SECTION)));
                }
                catch (Exception)
                {
                }
            }

        }
        protected override void SetAdapter(ListView listView)
        {
            listView.Adapter = adapter;
        }

        protected override void OnOptionListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var fragment = new AccountHelpSubSectionListFragment();
            var bundle = new Bundle();
            bundle.PutString(KEY_TITLE, adapter[e.Position].Title);
            bundle.PutString(KEY_SECTION, JsonHelper.Serialize(adapter[e.Position]));
            fragment.Arguments = bundle;
            // If the lookup in OnCreate returned null, the activity's toolbar is looked up again
            // before its title is set.
            if (toolbar == null)
            {
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);

            }

            // The toolbar shows the tapped entry's title before the next list is pushed.
            toolbar.Title = adapter[e.Position].Title;

            // The transaction is committed only while the fragment is added, so a tap after detach
            // is dropped. The four animations are enter, exit, pop-enter and pop-exit, so Back
            // slides the other way, and AddToBackStack lets Back return to this list.
            if (IsAdded)
                FragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_from_right, Resource.Animation.slide_in_from_left, Resource.Animation.slide_out_from_left)
                    .Replace(Resource.Id.account_help_container, fragment)
                    .AddToBackStack(null)
                    .Commit();
        }

        protected override bool ShowLogout
        {
            get { return false; }
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            adapter = null;
        }
        public override void OnResume()
        {
            base.OnResume();
            // Without arguments this fragment has no section title of its own, so each resume
            // resets the toolbar to the generic help title.
            if (Arguments == null)
            {
                if (toolbar == null)
                {
                    toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);
                }
                toolbar.SetTitle(Resource.String.title_activity_help);
            }
        }
        /// <summary>
        /// Rows are the section's Entries, one HelpTopicSubSection each, labelled by its Title.
        /// </summary>
        public class HelpTopicSectionAdapter : AccountOptionListAdapter<HelpTopicSubSection>
        {
            public HelpTopicSectionAdapter(Context c, HelpTopicSection section)
                : base(c, section.Entries)
            {
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {

                // A fresh row is inflated on every call and the passed convertView is replaced;
                // the layout variant depends on BusinessPlatform.IsFDR.
                if (BusinessPlatform.IsFDR)
                {
                    convertView = inflater.Inflate(Resource.Layout.account_option_item_fdr, parent, false);
                }
                else
                {
                    convertView = inflater.Inflate(Resource.Layout.account_option_item, parent, false);
                }

                convertView.FindViewById<TextView>(Resource.Id.account_option_item_label).Text = this[position].Title;
                return convertView;
            }
        }
    }
}
