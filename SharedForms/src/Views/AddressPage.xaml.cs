/*
 * Shows the user's addresses in a list, lets the user add or edit them, and in some modes lets the
 * user pick one. The list comes from the cached address service, and Mode decides which addresses
 * are shown and what a tap does. From payment, the tapped address goes to the payment page's
 * static callback and the page navigates back. From checkout, a different address is sent to the
 * service as the new delivery address, and the result decides the alert or navigation.
 * LoadAddresses runs each time the page appears and whenever the shared AddressReload action is
 * invoked.
 */
using BELLERIA.Data;
using Talvador.Core;
using EvdeRio;
using static SharedForms.Interfaces.FormsHelperMethods;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SharedForms.Views
{
    public partial class AddressPage : ContentPage
    {
        /// <summary>
        /// The address in effect when the page opened or last reloaded; ItemTapped compares a
        /// tapped address's Id against it to decide whether SetAddress must run.
        /// </summary>
        Address CurrentlySelectedAddress = null;
        /// <summary>
        /// Read only after a successful SetAddress in checkout or payment mode; when non-null, its
        /// Id is looked up among the cached timeslots.
        /// </summary>
        public Timeslot currTimeslot = null;

        bool _isBusy;
        /// <summary>
        /// Hides the inherited Page.IsBusy with new, so setting it here does not go through the
        /// base property; PropertyChanged is raised only on a real change.
        /// </summary>
        public new bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                    return;

                _isBusy = value;
                OnPropertyChanged();
            }
        }

        AddressViewType _mode;
        /// <summary>
        /// Set once in the constructor; picks the list LoadAddresses uses, whether pickup addresses
        /// are removed, and what ItemTapped does.
        /// </summary>
        public AddressViewType Mode
        {
            get { return _mode; }
            set
            {
                if (_mode == value)
                    return;

                _mode = value;
                OnPropertyChanged();
            }
        }

        bool _isRadioButtonVisible;
        public bool IsRadioButtonVisible
        {
            get { return _isRadioButtonVisible; }
            set
            {
                if (_isRadioButtonVisible == value)
                    return;

                _isRadioButtonVisible = value;
                OnPropertyChanged();
            }
        }



        private ObservableCollection<Address> _addresses;
        /// <summary>
        /// LoadAddresses replaces this collection on every load rather than clearing it.
        /// </summary>
        private ObservableCollection<Address> Addresses
        {
            get { return _addresses; }
            set
            {
                if (Object.Equals(_addresses, value))
                    return;

                _addresses = value;
                OnPropertyChanged();
            }
        }

        private ICommand _editAddressCommand;
        public ICommand EditAddressCommand
        {
            get { return _editAddressCommand; }
            private set
            {
                if (Object.Equals(_editAddressCommand, value))
                    return;

                _editAddressCommand = value;
                OnPropertyChanged();
            }
        }

        private ICommand _itemTappedCommand;
        public ICommand ItemTappedCommand
        {
            get { return _itemTappedCommand; }
            private set
            {
                if (Object.Equals(_itemTappedCommand, value))
                    return;

                _itemTappedCommand = value;
                OnPropertyChanged();
            }
        }

        private Address _currentAddress;
        /// <summary>
        /// Holds either the tapped address or the service's current address, which may be null.
        /// </summary>
        Address CurrentAddress
        {
            get { return _currentAddress; }
            set
            {
                if (Object.Equals(_currentAddress, value))
                    return;

                _currentAddress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance; invoking it runs LoadAddresses on each
        /// instance that subscribed.
        /// </summary>
        public static Action AddressReload;

        public AddressPage(AddressViewType mode)
        {
            InitializeComponent();

            IsBusy = false;

            Mode = mode;

            EditAddressCommand = new Command<Address>(EditAddress);
            ItemTappedCommand = new Command<Address>(ItemTapped);

            BELLERIA.Data.AnalyticsService.PageView("AddressBook", Mode.ToString());

            AddNewAddressButton.Clicked += AddNewAddressButton_Clicked;

            // Only checkout and payment modes show radio buttons, since only they select an
            // address.
            IsRadioButtonVisible = Mode == AddressViewType.FromCheckout || Mode == AddressViewType.FromPayment;

            // Both fields start from the service's current address, so a tap in checkout mode is
            // compared against it.
            CurrentlySelectedAddress = CurrentAddress = AddressService.Instance.CurrentAddress;

            // Each constructed page adds its own LoadAddresses, so the edit page's save or delete
            // reloads every open address book.
            AddressReload += LoadAddresses;

            // Set last, after the commands and properties above have values for the bindings to
            // read.
            BindingContext = this;
        }

        /// <summary>
        /// In checkout mode, if the page opened on address Id 5 and Id 7 is tapped, SetAddress runs
        /// and handles navigation itself. If Id 5 is tapped, the page just navigates back. Payment
        /// mode never clears the selection.
        /// </summary>
        private void ItemTapped(Address obj)
        {
            if (obj == null) { return; }
            if (Mode == AddressViewType.FromPayment)
            {
                CurrentAddress = obj;
                Views.EditPaymentPage.OnAddressSelected?.Invoke(CurrentAddress);
                FormsHelper.NavigateBack(true, false, true);

            }
            else
            {
                if (Mode == AddressViewType.FromCheckout)
                {
                    CurrentAddress = obj;

                    // True means SetAddress was started, and it navigates on its own, so the
                    // direct NavigateBack below runs only when the address did not change.
                    bool DeliveryAreaChanged = false;
                    if (CurrentAddress != null)
                    {
                        if (CurrentlySelectedAddress != null)
                        {
                            if (CurrentlySelectedAddress.Id != CurrentAddress.Id)
                            {
                                DeliveryAreaChanged = true;
                                SetAddress();
                            }
                        }
                        else
                        {
                            DeliveryAreaChanged = true;
                            SetAddress();
                        }
                    }

                    if (!DeliveryAreaChanged)
                    {
                        FormsHelper.NavigateBack(true, false, true);
                    }
                }

                // Clears the list's selection highlight after each tap outside payment mode.
                AddressList.SelectedItem = null;
            }

        }

        /// <summary>
        /// Async void, so ItemTapped does not wait. The spinner is disposed when the using block
        /// ends, after the awaited call and the alert or navigation that follows.
        /// </summary>
        private async void SetAddress()
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var response = await AddressService.Instance.SetAddress(CurrentAddress, false);

                // The service's plant-switch message is matched by this exact substring to decide
                // whether to show the delivery-area change notice.
                if (response.Address != null && !string.IsNullOrEmpty(response.Address.PlantSwitchMessage) && response.Address.PlantSwitchMessage.Contains("Changing delivery address may have affected product availability."))
                {
                    FormsHelper.DeliveryAreaChange();
                }

                // On error: age verification has its own prompt. The availability message only
                // navigates back. Any other error shows an alert, unless the express context is
                // enabled, in which case the page navigates back instead.
                if (response.HasErrors)
                {
                    if (response.HasAgeVerificationError)
                    {
                        FormsHelper.AlcoholAgeVerification();
                    }
                    else
                    {
                        if (response.ErrorString.Contains("Changing delivery address may have affected product availability."))
                        {
                            FormsHelper.NavigateBack(true, false, true, "Ok");
                        }
                        else
                        {
                            if (!ExpressService.Instance.ExpressContextEnabled)
                            {
                                FdAlertHelper.ShowResponseAlert(response);
                            }
                            else
                            {
                                FormsHelper.NavigateBack(true, false, true, "Ok");
                            }
                        }

                    }
                }
                else
                {
                    // ReselectPreviousTimeslot is async void and not awaited, so NavigateBack
                    // below runs before its timeslot check finishes.
                    if ((Mode == AddressViewType.FromCheckout || Mode == AddressViewType.FromPayment) && currTimeslot != null)
                    {
                        ReselectPreviousTimeslot();
                    }

                    FormsHelper.NavigateBack(true, false, true, "Ok");
                }
            }
        }

        /// <summary>
        /// Fetches timeslots through the cached call and looks for one with the saved timeslot's
        /// Id. If none matches, ShowDeliveryTime is called. If TimeSlots is null nothing happens,
        /// and more than one match would make SingleOrDefault throw.
        /// </summary>
        private async void ReselectPreviousTimeslot()
        {
            var checktimeslot = await TimeSlotService.Instance.GetTimeslotsCached(false);
            if (checktimeslot.TimeSlots != null)
            {
                var initialtS = checktimeslot.TimeSlots.SingleOrDefault(x => x.Id == currTimeslot.Id);
                if (initialtS == null)
                {
                    ShowDeliveryTime();
                    return;
                }
            }
        }

        private void ShowDeliveryTime()
        {
        }

        /// <summary>
        /// Reloading here also refreshes the list when returning from the edit page.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadAddresses();
        }

        private void EditAddress(Address address)
        {
            FormsHelper.LoadFormsPageAsFragment(new EditAddressPage(address, false), null, true);
        }

        private void AddNewAddressButton_Clicked(object sender, EventArgs e)
        {
            FormsHelper.LoadFormsPageAsFragment(new EditAddressPage(), null, true);
        }

        /// <summary>
        /// Payment mode lists every address; the other modes list only the eligible ones.
        /// </summary>
        public async void LoadAddresses()
        {
            IsBusy = true;

            var adrs = new List<Address>();

            AddressListResponse allAddresses = await AddressService.Instance.ListAddressesCached();

            if (Mode == AddressViewType.FromPayment)
            {
                adrs = allAddresses?.AllAddress?.ToList();
            }
            else
            {
                adrs = allAddresses?.EligibleAddresses?.ToList();
            }

            Addresses = new ObservableCollection<Address>();
            // If the response or the address list in it is null, adrs is null and the list
            // stays empty.
            foreach (var adr in adrs ?? new List<Address>())
            {
                Addresses.Add(adr);
            }

            // The current selection is refreshed from the service only when more than one address
            // is loaded; with zero or one, both fields keep their earlier values.
            if(Addresses != null && Addresses.Count() > 1)
            {
                var current = AddressService.Instance.CurrentAddress;
                if(current != null)
                {
                    CurrentAddress = current;
                    CurrentlySelectedAddress = current;
                }
            }

            // Pickup addresses stay only in checkout mode. The loop runs backwards so RemoveAt
            // does not shift unvisited items: with three items, removing index 2 leaves indices 0
            // and 1 unchanged.
            if (Mode != AddressViewType.FromCheckout)
            {
                for (int i = Addresses.Count - 1; i >= 0; i--)
                {
                    if (Addresses[i].IsPickup == true)
                        Addresses.RemoveAt(i);
                }
            }

            // The list is fed directly, because the Addresses property is private and not bound
            // from the page.
            AddressList.ItemsSource = Addresses;
            IsBusy = false;
        }
    }
}
