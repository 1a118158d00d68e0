/*
 * Tracks express delivery state for the signed-in user: the server-side express context flag, the
 * current address's eligibility, and the product ids available for express. Initialize must run
 * once the session exists; it hooks logout and address-change events, then syncs the context flag.
 * getExpressEligible fetches eligibility and also resolves a TaskCompletionSource others can
 * await. A positive result after an address change triggers UpdateExpressCatalog to rebuild the
 * lookup that CheckIfExpressItem reads. Listeners hear of context changes through
 * OnExpressContextUpdated and of catalog refreshes through OnCatalogUpdated.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class ExpressService
    {
        public static readonly ExpressService Instance = new ExpressService();
        public bool ShouldInformCartChange = true;

        public bool ShouldInformCatalogChange = false;
        public bool ExpressContextEnabled { get; private set; } = false;
        public bool ExpressEligible { get; private set; } = false;
        public string ExpressDeliveryText { get; private set; }

        /// <summary>
        /// Invoked without a null check after every sync or set, so a handler must be attached
        /// before those methods run.
        /// </summary>
        public Action<bool> OnExpressContextUpdated;
        public Action OnCatalogUpdated;
        /// <summary>
        /// Swapped for a fresh source whenever a previous check has finished, so awaiters get the
        /// result of the latest check.
        /// </summary>
        public TaskCompletionSource<bool> GetExpressEligible { get; private set; } = new TaskCompletionSource<bool>();

        /// <summary>
        /// Keys are product ids from the last catalog fetch; every value is true, so only presence
        /// matters.
        /// </summary>
        private Dictionary<string, bool> _expressLookup = new Dictionary<string, bool>();

        public async void Initialize()
        {
            // When the session resolves false, no handlers are attached and the context is not
            // synced.
            var loggedIn = await AccountService.Instance.sessionEstablished.Task;
            if (!loggedIn)
                return;
            
            // On logout, eligibility is cleared locally and the express context is switched off on
            // the server.
            AccountService.Instance.OnLogoutAction += async () =>
            {
				ExpressEligible = false;
				await Instance.SetExpressContextEnabled(false);
			};

            // Each address change re-queries eligibility and rebuilds the catalog only if the new
            // address is eligible; otherwise the previous lookup is left as it was.
            AddressService.Instance.CurrentAddressChanged += async () =>
            {
                if (await getExpressEligible())
                {
                    UpdateExpressCatalog();
                }
            };
			await SyncExpressContext();

		}

        public async Task SyncExpressContext()
        {
            var request = new GetExpressContextEnabledRequest();
            var response = await FdApiClient.Instance.GetResponse<GetExpressContextEnabledResponse>(request);
            ExpressContextEnabled = response.ExpressContextEnabled;
            OnExpressContextUpdated(response.ExpressContextEnabled);
        }

        public async Task SetExpressContextEnabled(bool expressContextEnabled)
        {
            var request = new SetExpressContextEnabledRequest()
            {
                ExpressContextEnabled = expressContextEnabled
            };
            // The server call completes first. Only then is the product detail cache cleared and
            // the flag and listeners updated, so cached details are fetched again under the new
            // context.
            await FdApiClient.Instance.GetResponse<SetExpressContextEnabledResponse>(request);
            Product.ClearDetailCache();
            ExpressContextEnabled = expressContextEnabled;
            OnExpressContextUpdated(expressContextEnabled);
        }

        /// <summary>
        /// Reads eligibility from the current address without a network call. Being logged out or
        /// having no address gives false and resets ExpressEligible.
        /// </summary>
        public async Task<bool> CheckEligibilityForCurrentAddress()
        {
            var address = AddressService.Instance.CurrentAddress;
            
            if (!AccountService.Instance.IsLoggedIn
                || address == null)
            {
                ExpressEligible = false;
                return false;
            }
            
            ExpressEligible = address.ExpressEligible;

            return address.ExpressEligible;
        }

        public async Task UpdateExpressCatalog()
        {
            // Cleared before the fetch so ids from a previous address never linger; while the
            // request runs, CheckIfExpressItem reports false for everything.
            _expressLookup.Clear();
            var address = AddressService.Instance.CurrentAddress;
            var request = new GetExpressProductsRequest();
            // Needs a current address. Its fields map onto the request, with PostalCode becoming
            // ZipCode and Street1 becoming Address1.
            request.ZipCode = address.PostalCode;
            request.Address1 = address.Street1;
            request.Apartment = address.Apartment;
            request.City = address.City;
            request.State = address.State;

            var response = await FdApiClient.Instance.GetResponse<GetExpressProductsResponse>(request);
            foreach (var productId in response.ProductIds)
            {
                _expressLookup.Add(productId, true);
            }
            
            OnCatalogUpdated?.Invoke();
        }

        public bool CheckIfExpressItem(string ProductId)
        {
            // False for a null id or an empty lookup, so before any catalog fetch no product
            // counts as express.
            return (ProductId != null && _expressLookup != null && _expressLookup.Count > 0 && _expressLookup.ContainsKey(ProductId));
        }

        public async Task<bool> getExpressEligible()
        {
            try
            {
                // A finished source is replaced before each fetch, so an earlier completed result
                // is never reused.
                if (GetExpressEligible == null 
                    || GetExpressEligible.Task.IsFaulted
                    || GetExpressEligible.Task.IsCanceled
                    || GetExpressEligible.Task.IsCompleted
                )
                {
                    GetExpressEligible = new TaskCompletionSource<bool>();
                }
                var response = await FdApiClient.Instance?.GetResponse<GetExpressEligibleResponse>(new GetExpressEligibleRequest());

                // Eligibility and delivery text are taken only when both a response and a current
                // address exist; otherwise the source resolves false. Any exception is swallowed
                // and the method returns false.
                if (response != null && AddressService.Instance?.CurrentAddress != null)
                {
                    ExpressEligible = response.ExpressEligible;
                    ExpressDeliveryText = response.ExpressEligibleTitle;
                    if ( !GetExpressEligible.Task.IsCompleted)
                        GetExpressEligible.SetResult(ExpressEligible);
                    return ExpressEligible;
                }

                if (!GetExpressEligible.Task.IsCompleted)
                    GetExpressEligible.SetResult(false);
            }
            catch(Exception)
            {
            }
            return false;
        }
    }
}
