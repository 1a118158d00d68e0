/*
 * AddressService is a single shared service that caches the logged-in user's address list, tracks
 * the chosen address and wraps the address API requests. ListAddressesCached loads the list once
 * through ListAddresses, using a one-slot semaphore so that concurrent callers share one load;
 * most lookups read from that cache. SaveAddress posts an address, merges the result into the
 * cached lists and then normally selects it through SetAddress. SetAddress asks the server to
 * select the address and, when the reply allows it, sets CurrentAddress from the cache. Setting
 * CurrentAddress raises the change events, and logout or an express context update clears the
 * cache.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace BELLERIA.Data
{
	public class AddressService : FdService
	{
		/// <summary>
		/// Built when the type is first used; the private constructor then attaches the logout,
		/// selection and express handlers once.
		/// </summary>
		public static AddressService Instance = new AddressService();

        /// <summary>
        /// Null means the list is not loaded; ListAddressesCached reloads it on the next read.
        /// </summary>
        private AddressListResponse Addresses;

        public AddressSetResponse AddressSetResponse;

        /// <summary>
        /// Invoked by the CurrentAddress setter right after CurrentAddressChanged, on every
        /// assignment.
        /// </summary>
        public System.Action AddressChangedForSelligent;

        public System.Func<AddressSetResponse, Task<DarkStoreReconcileUserResponse>> DarkstoreErrorHandler;

        /// <summary>
        /// True only when a current address exists and is marked as pickup; with no selection it is
        /// false.
        /// </summary>
        public static bool PickupIsSelected
        {
            get
            {
                var pickupIsSelected = false;
                if (AddressService.Instance.CurrentAddress != null && AddressService.Instance.CurrentAddress.IsPickup)
                {
                    pickupIsSelected = true;
                }
                return pickupIsSelected;
            }
        }

        /// <summary>
        /// Lock to prevent concurrent address loading which reduces calls to the same endpoint and
        /// incidentally helps with thread safety on lazy loading
        /// </summary>
        private SemaphoreSlim loadAddressLock = new SemaphoreSlim(1);

        // store address when logged out
        private Address _currentAddress;

		/// <summary>
		/// Logout writes the backing fields directly, so clearing the selection there raises no
		/// change events.
		/// </summary>
		private AddressService() 
        {
            AccountService.Instance.OnLogoutAction += () =>
            {
                Addresses = null;
                _currentAddress = null;
            };
            // Every assignment of CurrentAddress clears the product detail cache.
            this.CurrentAddressChanged += () =>
            {
                Product.ClearDetailCache();
            };
            // An express context change drops only the cached list and keeps the current
            // selection; the list is fetched again on the next cached read.
            ExpressService.Instance.OnExpressContextUpdated += enabled =>
            {
                Addresses = null;
            };
        }

        /// <summary>
        /// The setter raises both events on each assignment, even when the same address or null is
        /// assigned.
        /// </summary>
        public Address CurrentAddress
        {
            get
            {
                return _currentAddress;
            }
            set
            {
                _currentAddress = value;
                CurrentAddressChanged?.Invoke();
                AddressChangedForSelligent?.Invoke();
            }
        }

       

        public Address ReservationAddress{ get; set; }

        public long? ReservationAddressId {  get; set; }

        public string Address1 { get; set; }

        public string Apt { get; set; }

        /// <summary>
        /// Stores the values that DisplayAddressForCTCustomer reads.
        /// </summary>
        internal void UpdateCTReservationAddress(Address reservationAddress, long? reservationAddressId, string address1, string apt)
        {
            this.ReservationAddress = reservationAddress;    
            this.ReservationAddressId = reservationAddressId;
            this.Address1 = address1;
            this.Apt = apt;
        }

        /// <summary>
        /// Prefers the reservation address when both its street and apartment are set, else
        /// Address1 and Apt when both are set, else returns "". For example, Street1 "S" and
        /// Apartment "A" give "S, A"; a null Apartment falls through to the second pair.
        /// </summary>
        public string DisplayAddressForCTCustomer()
        {
            var address = "";

            if (ReservationAddress?.Apartment != null && ReservationAddress?.Street1 != null)
            {
                address = ReservationAddress.Street1 + ", " + ReservationAddress.Apartment;
            }
            else if(Address1 != null && Apt != null)
            {
                address = Address1 + ", " + Apt;
            }

            return address;
        }

        public event System.Action CurrentAddressChanged;

        /// <summary>
        /// When logged out, returns a new empty response that is not cached. The null check is
        /// repeated after the lock is taken, so a caller that waited behind a finished load skips
        /// the request.
        /// </summary>
        public async Task<AddressListResponse> ListAddressesCached()
		{
			if (!AccountService.Instance.IsLoggedIn)
			{
				return new AddressListResponse();
			}
			if (Addresses == null)
			{
				await loadAddressLock.WaitAsync();
				try
				{
					// after getting the lock, it may have already been done (throw away this request)
					if (Addresses == null)
					{
						await ListAddresses();
					}
				}
				finally
				{
					loadAddressLock.Release();
				}
			}
			// This can still be null when the load returned errors, because ListAddresses caches
			// only a response without errors.
			return Addresses;
		}

		/// <summary>
		/// Apartment is ignored unless matchApartment is true; returns null when the list is
		/// missing or nothing matches.
		/// </summary>
		public async Task<Address> GetExistingAddress(Address address, bool matchApartment = false)
		{
			var addresses = await ListAddressesCached();
			var existingAddress = addresses?.AllAddress?.FirstOrDefault(a => a.Equals(address, matchApartment));
			return existingAddress;
		}

		/// <summary>
		/// Look up an address, create it if it doesn't exist yet.
		/// </summary>
		/// <param name="address">an address that may or may not exist</param>
		public async Task<Address> GetOrCreateAddress(Address address)
		{
			// NOTE: this matching disregards Apt.
			// Do not rely on matching apt here
			// to prevent address mistakes.
			var existingAddress = await GetExistingAddress(address);

			// A match is returned as stored; no request is sent.
			if (existingAddress != null)
			{
				return existingAddress;
			}
			// setAfterSave defaults to true, so the new address also becomes the selection.
			await SaveAddress(address);

			return address;
		}

		public async Task<AddressListResponse> ListAddresses()
		{
            AddressListResponse resp = await FdApiClient.Instance.GetResponse<AddressListResponse>(new AddressListRequest());
            // ToList forces the lazy Select to run, which stamps each corporate address with the
            // type "CORPORATE".
            resp?.CorporateAddresses?.Select(x => { x.Type = "CORPORATE"; return x; }).ToList();
			if (!resp.HasErrors)
			{
				Addresses = resp;
			}
			return resp;
		}

		/// <summary>
		/// Returns null when the list is not loaded or no entry has that Id.
		/// </summary>
		public async Task<Address> GetAddress(long addressId)
		{
			var addresses = await ListAddressesCached();
			return addresses?.AllAddress?.FirstOrDefault(a => a.Id == addressId);
		}

		public async Task<AddressSaveResponse> SaveAddress(Address address, bool setAfterSave = true)
		{
			var client = FdApiClient.Instance;

			// The phone keeps only its first 10 digits, so 12125550199 is sent as "1212555019".
			// The country is fixed to "US", and null instruction fields are sent as "".
			var req = new AddressSaveRequest
			{
				ShipToAddressId = address.Id,
				Dlvfirstname = address.FirstName,
				Dlvlastname = address.LastName,
				Dlvhomephone = address.PhoneNumeric is long ? string.Join("", (address.PhoneNumeric.ToString().ToCharArray()).Take(10)) : null,
				Dlvcompanyname = address.CompanyName,

				Address1 = address.Street1,
				Address2 = address.Street2,
				Apartment = address.Apartment,
				City = address.City,
				State = address.State,
				Zipcode = address.PostalCode,
				Country = "US",

                DeliveryInstructions = address.Instructions ?? "",
                DlvServiceType = address.Type,
				Doorman = address.Doorman,

				UnattendedDeliveryNoticeSeen = address.UnattendedDeliveryNoticeSeen,
				UnattendedDeliveryOpt = address.UnattendedDeliveryFlag,
				UnattendedDeliveryInstr = address.UnattendedDeliveryInstructionsCorrected ?? ""
			};

			var resp = await client.GetResponse<AddressSaveResponse>(req);
			if (!resp.HasErrors)
			{
                // copy new address info into current address
                Address newAddress = resp.AddedAddress ?? address;
                // When the server returns the stored address, its fields are copied onto the
                // caller's object, so the caller sees the new Id. newAddress is the server's
                // object, which goes into the cache.
                if (resp.AddedAddress != null)
                {
                    address.Id = resp.AddedAddress.Id;
                    address.Street1 = resp.AddedAddress.Street1;
                    address.State = resp.AddedAddress.State;
                    address.City = resp.AddedAddress.City;
                    address.PostalCode = resp.AddedAddress.PostalCode;
                    address.Type = resp.AddedAddress.Type;
                    address.AvailableServiceTypes = resp.AddedAddress.AvailableServiceTypes;
                    address.Apartment = resp.AddedAddress.Apartment;
                    address.BackupType = resp.AddedAddress.BackupType;

                    address.FirstName = resp.AddedAddress.FirstName;
                    address.LastName = resp.AddedAddress.LastName;

                    if (address.PhoneFormatted != null)
                    {
                        // Copied the other way, from the caller's object onto the server's, so the
                        // cached entry keeps the formatted phone.
                        resp.AddedAddress.PhoneFormatted = address.PhoneFormatted;
                    }

					// must keep if available, api doesn't return this 
					resp.AddedAddress.UnattendedDeliveryOptIn = address.UnattendedDeliveryOptIn;

					// The unattended flag and corrected instructions come back from the server
					// copy.
					address.UnattendedDeliveryFlag = resp.AddedAddress.UnattendedDeliveryFlag;
                    address.UnattendedDeliveryInstructionsCorrected = resp.AddedAddress.UnattendedDeliveryInstructions;
                }

				// Removing by Id first means a re-saved address is replaced rather than listed
				// twice. Without a loaded cache, the list is fetched whole instead.
				if (Addresses != null)
				{
					// remove any (unchanged) items before adding
					Addresses.ResidentialAddresses.RemoveAll(a => a.Id == newAddress.Id);
					Addresses.CorporateAddresses.RemoveAll(a => a.Id == newAddress.Id);

					// Only an AddressType of CORPORATE goes to the corporate list; null or any
					// other type goes to the residential list.
					if (address.AddressType != null && address.AddressType == AddressType.CORPORATE)
					{
						Addresses.CorporateAddresses.Add(newAddress);
					}
					else
					{
						Addresses.ResidentialAddresses.Add(newAddress);
					}
				}
				else
				{
					await ListAddressesCached();
				}

				// Selection uses the Id, so it finds the entry just added to the cache; min-order
				// errors are not suppressed here.
				if (setAfterSave && newAddress.Id != null)
				{
					await SetAddress(newAddress.Id.Value, false);
				}
			}

			return resp;
		}

		public async Task<DeliveryAddressDeleteResponse> DeleteAddress(Address addr)
		{
			var client = FdApiClient.Instance;

			// Reads Id.Value, so the address must already have an Id.
			var req = new DeliveryAddressDeleteRequest
			{
				ShipToAddressId = addr.Id.Value
			};

			var resp = await client.GetResponse<DeliveryAddressDeleteResponse>(req);
			if (resp != null && !resp.HasErrors)
			{
				// clear the selection if its the one we are deleting
				if (CurrentAddress != null && CurrentAddress.Id == addr.Id)
				{
					// Assigning through the property raises the change events for the cleared
					// selection.
					CurrentAddress = null;
				}

				// remove from cached list
				Addresses?.ResidentialAddresses.RemoveAll(a => a.Id == addr.Id);
				Addresses?.CorporateAddresses.RemoveAll(a => a.Id == addr.Id);
			}

			return resp;
		}


        /// <summary>
        /// Looks up the Id in the cached list; when it is absent, no request is sent and null is
        /// returned.
        /// </summary>
        public async Task<AddressSetResponse> SetAddress(long id, bool suppressMinOrderError = false)
        {
            var addresses = await ListAddressesCached();
            var address = addresses?[id];

            if (address == null)
            {
                return null;
            }

            return await SetAddress(address, suppressMinOrderError);

        }
        
		/// <summary>
		/// A null Id is sent as 0, and the type "CORPORATE" is sent as "CORP".
		/// </summary>
		public async Task<AddressSetResponse> SetAddress(Address address, bool suppressMinOrderError = false)
		{
			var client = FdApiClient.Instance;
			var req = new AddressSetRequest 
            { 
                Id = address.Id ?? 0,
                Type = address.Type == "CORPORATE" ? "CORP" : address.Type
            };
			var resp = await client.GetResponse<AddressSetResponse>(req);
			// Only ERR_ORDER_MINIMUM is dropped. If no other errors remain, the status becomes OK,
			// so the checks below treat the reply as a success.
			if (suppressMinOrderError)
			{
				if (resp.HasErrors && resp.Errors.ContainsKey("ERR_ORDER_MINIMUM"))
				{
					resp.Errors.Remove("ERR_ORDER_MINIMUM");
				}

				if (resp.Errors.Count == 0)
				{
					resp.Status = ResponseStatus.OK;
				}
			}
            if (resp.HasErrors)
            {
                // Starts a reload of the address list without awaiting it, so the code below may
                // still read the earlier list.
                var r = ListAddresses(); 
            }

            // Kept whether or not the reply has errors, so callers can read the latest reply.
            AddressSetResponse = resp;
            // An error leaves the selection unchanged: the server did not take the address. The
            // age verification and the delivery area change are not such errors; the callers go
            // on from them with the address chosen.
            if (Addresses != null && address != null && address.Id != null
                && (!resp.HasErrors || resp.HasAgeVerificationError || resp.ErrorString?.Contains("Changing delivery address may have affected product availability.") == true))
            {
                // The selection is the cached entry with that Id, not the object passed in.
                CurrentAddress = Addresses[address.Id.Value];
            }

            // Catalog switch failures are swallowed, so the server reply is still returned.
            try
            {
                await DatabaseService.SwitchCatalogIfNeeded();
            }
            catch (Exception)
            {
            }

            return resp;
		}

		/// <summary>
		/// Fetches the cart detail, takes the lines it reports as unavailable, reports them to
		/// analytics as removed, and removes them from the cart when any match.
		/// </summary>
		private async Task ReconcileDarkStoreChange()
		{
            var cartDetail = await CartService.Instance.GetCartDetailCached(true);
            var unavailableCartLineIds = cartDetail?.Unavailability?.InvalidLines?.Select(x => x.CartLineId) ?? null;
            var currentList = cartDetail?.GetAllLineItems().Where(x => unavailableCartLineIds.Contains(x.CartLineId)).ToList();
            AnalyticsService.RemoveMultipleItemsFromCart(currentList, true);
            if (currentList?.Count > 0)
            {
                var unavailableCartLineIdsList = unavailableCartLineIds?.ToList();
                if (unavailableCartLineIdsList?.Count > 0)
                {
                    await CartService.Instance.Remove(unavailableCartLineIdsList);
                }
            }
        }

		/// <summary>
		/// Only asks the server about the address; no cached state changes.
		/// </summary>
		public async Task<AddressCheckResponse> CheckAddress(Address address)
		{
			var req = new AddressCheckRequest
			{
				Address1 = address.Street1,
				Apartment = address.Apartment,
				City = address.City,
				State = address.State,
				ServiceType = address.Type,
				ZipCode = address.PostalCode
			};

			return await FdApiClient.Instance.GetResponse<AddressCheckResponse>(req);
		}

		/// <summary>
		/// Analytics tracks the address before the request, whatever the outcome.
		/// </summary>
		public async Task<AddAnonymousAddressResponse> AddAnonAddress(Address address)
        {
            AnalyticsService.TrackAnonymousDeliveryAddress(address);
			var resp = await FdApiClient.Instance.GetResponse<AddAnonymousAddressResponse>
				(new AddAnonymousAddressRequest
				{
					Address1 = address.Street1,
					Apartment = address.Apartment,
					City = address.City,
					State = address.State,
					ServiceType = address.Type,
					ZipCode = address.PostalCode
				});
    
			// A darkstore inventory reconciliation error still selects the address. The passed
			// object itself becomes CurrentAddress, marked anonymous; it is not added to the
			// cached list.
			if (!resp.HasErrors || (resp.HasErrors && resp.Errors.ContainsKey(ApiErrors.DarkstoreInventoryReconciliation)))
			{
                address.IsAnonymousAddress = true;
                CurrentAddress = address;
			}
            try
            {
                await DatabaseService.SwitchCatalogIfNeeded();
            }
            catch (Exception)
            {
            }
            return resp;
		}

		/// <summary>
		/// Unlike CheckAddress, no service type is sent.
		/// </summary>
		public async Task<IsDeliveryAddressUnattendedEligibleResponse> CheckUnattendedEligibility(Address address)
		{
			var req = new IsDeliveryAddressUnattendedEligibleRequest
			{
				Address1 = address.Street1,
				Apartment = address.Apartment,
				City = address.City,
				State = address.State,
				Zipcode = address.PostalCode
			};

			return await FdApiClient.Instance.GetResponse<IsDeliveryAddressUnattendedEligibleResponse>(req);
		}
    }
}
