/*
 * Loads credit data every time the page appears and binds the page to itself, so its XAML reads
 * the formatted total, the grouped credit list and the receipt command from the properties below.
 * GetCreditsInfo awaits the service response, formats the total as currency and builds up to two
 * groups: pending credits under "Under Review" and approved credits under "All Credits". Each
 * non-empty list is also reported to analytics. The receipt command opens the receipt for a
 * credit's order.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Essentials;
using SharedForms.Services;
using Shared.Forms;

namespace SharedForms.Views.CreditRequest
{
    public partial class CreditRequestAccountPage : ContentPage
    {
        ICommand viewReceiptCommand;
        ObservableCollection<CreditItemGroup<string, SelfCreditCreditDetails>> creditSectionsGroup;
        string totalAmount;

        public CreditRequestAccountPage()
        {
            InitializeComponent();
            // The page is its own binding source, so each setter raises OnPropertyChanged to
            // refresh the bound UI.
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AnalyticsService.PageView("credit request account", "credit request account settings");

            // Because GetCreditsInfo is async void, OnAppearing returns before the data arrives.
            GetCreditsInfo();
        }

        public ICommand ViewReceiptCommand
        {
            get => viewReceiptCommand;
            private set
            {
                // Assigning the same instance raises no change notification.
                if (Equals(viewReceiptCommand, value))
                    return;
                viewReceiptCommand = value;
                OnPropertyChanged(nameof(ViewReceiptCommand));

            }
        }
        //There are pending and approved credits.
        public ObservableCollection<CreditItemGroup<string, SelfCreditCreditDetails>> CreditSectionsGroup
        {
            get => creditSectionsGroup;
            set
            {
                if (Equals(creditSectionsGroup, value))
                    return;
                creditSectionsGroup = value;
                OnPropertyChanged(nameof(CreditSectionsGroup));
            }
        }

        public string TotalAmount
        {
            get => totalAmount;
            set
            {
                if (string.Equals(totalAmount, value, StringComparison.Ordinal))
                    return;
                totalAmount = value;
                OnPropertyChanged(nameof(TotalAmount));
            }
        }

        async void GetCreditsInfo()
        {
            GetCreditsInfoResponse CreditsInfoResponse = await SelfCreditService.Instance.GetCreditsInfo();

            // "{0:C}" uses the current culture's currency format, for example 12.5 becomes
            // "$12.50" under en-US.
            TotalAmount = string.Format("{0:C}", CreditsInfoResponse.TotalAmount);
            // Each load builds a fresh collection, so groups from an earlier appearance are
            // replaced rather than appended to.
            CreditSectionsGroup = new ObservableCollection<CreditItemGroup<string, SelfCreditCreditDetails>>();

            var PendingList = CreditsInfoResponse.PendingCredits;
            var ApprovedList = CreditsInfoResponse.ApprovedCredits;

            // A null list makes the comparison false, so null and empty lists both add no section.
            if (PendingList?.Count > 0)
            {
                AnalyticsService.TrackPendingCreditAccountList(PendingList);
                CreditSectionsGroup.Add(new CreditItemGroup<string, SelfCreditCreditDetails>("Under Review", new ObservableCollection<SelfCreditCreditDetails>(PendingList)));
            }
            if (ApprovedList?.Count > 0)
            {
                AnalyticsService.TrackApprovedCreditAccountList(ApprovedList);
                CreditSectionsGroup.Add(new CreditItemGroup<string, SelfCreditCreditDetails>("All Credits", new ObservableCollection<SelfCreditCreditDetails>(ApprovedList)));
            }
            // The command parameter is the tapped credit, and its Order is passed to the receipt
            // view.
            ViewReceiptCommand = new Xamarin.Forms.Command<SelfCreditCreditDetails>((item) => 
            {
                AnalyticsService.TrackAccountCreditsReceiptClicks(item);
                FormsHelper.ViewReceipt(item.Order, false, "ACCOUNT CREDITS"); 
            });

            ItemsListView.ItemTapped += (sender, e) =>
            {
                if (e.Item == null)
                    return;
                
                //Deselcting it 
                var Listview = sender as ListView;
                // Clearing the selection stops the tapped row from staying highlighted.
                Listview.SelectedItem = null;
            };
        
        }
    }
}
