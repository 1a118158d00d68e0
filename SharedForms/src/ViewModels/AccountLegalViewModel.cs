/*
 * Collects the legal help topics into one subsection and copies them into a bindable HelpItems
 * collection, with IsBusy true for the whole load. The constructor starts the load as async void
 * and returns at once, leaving HelpItems empty until every call completes. The customer agreement,
 * privacy policy and platform terms of use are awaited one after another, and security is appended
 * last only when its text loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using BELLERIA.Data;

namespace SharedForms.ViewModels
{
    public class AccountLegalViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<HelpItem> _helpItems;
        public ObservableCollection<HelpItem> HelpItems
        {
            get => _helpItems;
            set
            {
                if (Equals(_helpItems, value))
                    return;

                _helpItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(HelpItems)));
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Rebuilt on each load; the order of its entries is the order in which HelpItems shows
        /// them.
        /// </summary>
        HelpTopicSubSection legalSection;

        public AccountLegalViewModel()
        {
            LoadLegalData();
        }

        async void LoadLegalData()
        {
            IsBusy = true;

            HelpItems = new ObservableCollection<HelpItem>();

            legalSection = new HelpTopicSubSection()
            {
                Title = "Legal",
                Entries = new List<HelpTopicText>()
            };

            legalSection.Entries.Add(await HelpTopicsService.Instance.GetCustomerAgreementInfo());
            legalSection.Entries.Add(await HelpTopicsService.Instance.GetPrivacyPolicyInfo());
            legalSection.Entries.Add(await HelpTopicsService.Instance.GetPlatformTermsofUseInfo());

            HelpTopicText securityText = await HelpTopicsService.Instance.GetSecurityInfo();

            // Security is kept only when a text came back whose detail is neither null nor the
            // service's could-not-load marker, so a failed fetch drops the row instead of showing
            // an error text.
            if (securityText != null && securityText.Detail != null 
                && !securityText.Detail.Equals(HelpTopicsService.CouldNotLoadText))
            {
                legalSection.Entries.Add(await HelpTopicsService.Instance.GetSecurityInfo());
            }

            legalSection.Entries.ForEach(entry => {
                entry.Title = entry.Title;
                HelpItems.Add(new HelpItem(entry.Title, entry.Detail));
            });

            IsBusy = false;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, eventArgs);
        }
    }
}
