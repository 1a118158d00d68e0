/*
 * Shows a fixed LEGAL list of documents instead of a sub-section passed through arguments.
 * OnCreate starts an async load that fetches the customer agreement, privacy policy and platform
 * terms from HelpTopicsService. The load uppercases their titles, builds the adapter and hands it
 * to the list through UpdateAdapter. While open, the fragment sets the toolbar to the legal title,
 * and it restores the help title when destroyed.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using System.Collections.Generic;
using PlatForm = BELLERIA.Data.BusinessPlatform;

namespace EvdeRio
{
    using Android.OS;

    public class AccountLegalFragment : AccountHelpSubSectionListFragment
    {
        private HelpTopicSubSection legalSection;
        private AndroidX.AppCompat.Widget.Toolbar toolbar;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This call is not awaited; adapter stays null until all three fetches finish, which
            // is why SetAdapter below checks for null.
            GetLegalSectionInfo();
            toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);
            toolbar.SetTitle(Resource.String.account_menu_title_legal);
            if (BusinessPlatform.IsFDR)
            {
                HasOptionsMenu = true;
            }
        }

        private async void GetLegalSectionInfo()
        {
            legalSection = new HelpTopicSubSection();
            legalSection.Title = "LEGAL";
            legalSection.Entries = new List<HelpTopicText>(2);
            legalSection.Entries.Add(await HelpTopicsService.Instance.GetCustomerAgreementInfo());
            legalSection.Entries.Add(await HelpTopicsService.Instance.GetPrivacyPolicyInfo());
            legalSection.Entries.Add(await HelpTopicsService.Instance.GetPlatformTermsofUseInfo());

            legalSection.Entries.ForEach(z =>
            {
                // Null results stay in the list but are skipped when uppercasing.
                if (z != null)
                {
                    z.Title = z.Title?.ToUpper();
                }
            });

            // If the fragment was detached while the fetches ran, no adapter is built.
            if (Activity != null)
            {
                adapter = new HelpTopicSubSectionAdapter(Activity, legalSection);
                // UpdateAdapter posts SetAdapter to the main looper, so a list created before the
                // data arrived still receives it.
                UpdateAdapter();
            }
        }

        protected override void SetAdapter(ListView listView)
        {
            if (adapter != null)
            {
                listView.Adapter = adapter;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            adapter = null;
            // Puts the help title back on the shared toolbar when leaving the legal list.
            if (toolbar == null)
            {
                toolbar = Activity.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.default_toolbar);

            }
            if (null != toolbar)
            {
                toolbar.SetTitle(Resource.String.account_menu_title_help);
            }
        }
        /// <summary>
        /// This runs only when HasOptionsMenu was set, which happens on the IsFDR platform; every
        /// item of the inflated legal menu is then hidden.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            inflater.Inflate(Resource.Menu.account_legal_menu, menu);
            int size = menu.Size();
            for (int i = 0; i < size; i++)
            {
                menu.GetItem(i).SetVisible(false);
            }
            base.OnCreateOptionsMenu(menu, inflater);
        }
    }
}
