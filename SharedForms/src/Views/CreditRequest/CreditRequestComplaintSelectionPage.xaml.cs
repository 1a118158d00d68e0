/*
 * Shows a popup listing the complaint reasons of one credit order line, marks the reason currently
 * held by that line, and records the user's pick. The constructor takes the caller's order line
 * and parameter dictionary, then fills the bound list. Choosing a row sets the line's reason and
 * edit flag, writes the reason id into the dictionary entry for that line, and pops the popup.
 * Appearing and disappearing report the popup's open state to a shared helper.
 */
using BELLERIA.Data;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Essentials;
using static SharedForms.Interfaces.FormsHelperMethods;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views.CreditRequest
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreditRequestComplaintSelectionPage : PopupPage
    {
        private SelfCreditGetOrderHistoryResponse orderHistoryResponse;
        private ObservableCollection<SelfCreditComplaintReason> creditOrders;
        public string RequestedOrder;
        SelfCreditOrderLine CreditOrderLine = new SelfCreditOrderLine();
        /// <summary>
        /// Keyed by order line id; the constructor replaces this empty instance with the caller's
        /// dictionary, so writes here reach the caller.
        /// </summary>
        private Dictionary<long, SelfCreditOrderLineParam> OrderLineItemsParametersDict = new Dictionary<long, SelfCreditOrderLineParam>();

        public CreditRequestComplaintSelectionPage(SelfCreditOrderLine creditOrderLine,Dictionary<long, SelfCreditOrderLineParam> orderLineItemsParametersDict)
        {
            InitializeComponent();
            // Lets the XAML bind directly to CreditOrders and the two commands on this page.
            BindingContext = this;
            CreditOrderLine = creditOrderLine;
            OrderLineItemsParametersDict = orderLineItemsParametersDict;
            // Must run after CreditOrderLine is assigned, because the list is built from its
            // ComplaintReasons.
            showOrderList();
        }
        public ICommand CloseCommand => new Command(closeButtonClicked);
        public ICommand SelectOrderCommand => new Command<SelfCreditComplaintReason>(OrderSelected);

        public ObservableCollection<SelfCreditComplaintReason> CreditOrders
        {
            get
            {
                return creditOrders;
            }
            set
            {
                if (Equals(creditOrders, value))
                    return;
                creditOrders = value;
                OnPropertyChanged(nameof(CreditOrders));
                // A null property name signals that every bound property may have changed.
                OnPropertyChanged(null);
            }
        }

        private void showOrderList()
        {
            CreditOrders = new ObservableCollection<SelfCreditComplaintReason>(CreditOrderLine.ComplaintReasons);
            setSelectionImage();
        }

        private void setSelectionImage()
        {
            foreach (var order in CreditOrders)
            {
                // Equals is called on each reason's text, so a reason with null text would throw
                // here.
                if(order.Reason.Equals(CreditOrderLine.ComplaintReason))
                {
                    order.SelectionImage = "IconCheck.png";
                }
                else
                    order.SelectionImage = "RadioButtonOff_New.png";
            }
        }

        private async void OrderSelected(SelfCreditComplaintReason selectedGrid)
        {
            setSelectionImage();
            CreditOrderLine.ComplaintReason = selectedGrid.Reason;
            CreditOrderLine.ChooseEdit = "Edit";
            AnalyticsService.TrackSelectedComplaint(selectedGrid);
            // The indexer throws KeyNotFoundException if the caller's dictionary has no entry for
            // this line's id, and the popup then stays open.
            OrderLineItemsParametersDict[CreditOrderLine.OrderLineId].ComplaintId = selectedGrid.id;
            await PopupNavigation.Instance.PopAsync(true);
        }
        private async void closeButtonClicked()
        {
            await PopupNavigation.Instance.PopAsync(true);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the false call in OnDisappearing so the open flag tracks this popup's
            // lifetime.
            FormsHelper.MarkRgPopupOpen(true);
        }

        protected override void OnDisappearing()
        {
            FormsHelper.MarkRgPopupOpen(false);
            base.OnDisappearing();
        }
    }
}
