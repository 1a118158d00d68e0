/*
 * Lists the text entries of one help sub-section and opens a chosen entry in
 * HelpSectionWebFragment. The sub-section arrives as JSON in the arguments bundle, either from
 * newInstance or from AccountHelpSectionListFragment's row tap, which writes the same two keys.
 * OnCreate deserializes it into the adapter that the base class attaches through SetAdapter. A tap
 * copies the entry's title, path and detail into a new bundle and replaces the help container,
 * keeping this list on the back stack.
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

    public class AccountHelpSubSectionListFragment : AccountOptionListHelpFragment
    {
        private const string KEY_TITLE = "KEY_TITLE";
        /// <summary>
        /// The value is "KEY_SECTION", so bundles built by AccountHelpSectionListFragment's row tap
        /// are read here unchanged.
        /// </summary>
        private const string KEY_SUB_SECTION = "KEY_SECTION";

        protected HelpTopicSubSectionAdapter adapter;

        /// <summary>
        /// The sub-section JSON is stored under "KEY_SECTION".
        /// </summary>
        public static AccountHelpSubSectionListFragment newInstance(string title, HelpTopicSubSection section)
        {
            AccountHelpSubSectionListFragment f = new AccountHelpSubSectionListFragment();
            Bundle bundle = new Bundle();
            bundle.PutString(KEY_TITLE, title);
            bundle.PutString(KEY_SUB_SECTION, JsonHelper.Serialize(section));
            f.Arguments = bundle;
            return f;

        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (Arguments != null)
            {
                Title = Arguments.GetString(KEY_TITLE);
                // A missing or unparsable sub-section is swallowed, leaving adapter null and the
                // list empty.
                try
                {
                    adapter = new HelpTopicSubSectionAdapter(Activity, JsonHelper.Deserialize<HelpTopicSubSection>(Arguments.GetString(KEY_SUB_SECTION)));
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
            var fragment = new HelpSectionWebFragment();
            var bundle = new Bundle();
            // ReSharper disable NotResolvedInText
            bundle.PutString("key_title", adapter[e.Position].Title);
            bundle.PutString("key_path", adapter[e.Position].Path);
            bundle.PutString("key_data", adapter[e.Position].Detail);
            // ReSharper restore NotResolvedInText
            fragment.Arguments = bundle;
            // This uses the activity's support fragment manager, and the transaction is skipped if
            // the fragment is no longer added.
            if (IsAdded)
                Activity.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_from_right, Resource.Animation.slide_in_from_left, Resource.Animation.slide_out_from_left)
                    .Replace(Resource.Id.account_help_container, fragment)
                    .AddToBackStack(null)
                    .Commit();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            adapter = null;
        }

        protected override bool ShowLogout
        {
            get { return false; }
        }

        /// <summary>
        /// Each row is one HelpTopicText from the sub-section's Entries, labelled by its Title and
        /// inflated fresh on each call in the platform-specific layout.
        /// </summary>
        public class HelpTopicSubSectionAdapter : AccountOptionListAdapter<HelpTopicText>
        {
            public HelpTopicSubSectionAdapter(Context c, HelpTopicSubSection section)
                : base(c, section.Entries)
            {
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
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
