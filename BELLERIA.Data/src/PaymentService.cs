/*
 * Keeps one shared cache of the user's saved payment methods and the chosen one, and wraps each
 * payment API call around it. GetPayments fills the cache and picks CurrentPayment from the
 * server's selected id; the add calls refetch on success, while edit and delete patch the cached
 * lists in place. A logout clears the cache through the handler hooked up in the constructor.
 * Static members track the linked wallet method for each of the two wallet codes, set by
 * InitPayPalWallet or UpdatePayPalWalletToken and cleared by the disconnect calls. GetPayments
 * falls back to these linked methods when the selected id is not found among the saved payments.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Talvador.Core;
using BELLERIA.Data;
namespace BELLERIA.Data
{
    public class PaymentService : FdService
    {
        /// <summary>
        /// Single shared instance; the constructor is private, so every caller reads and writes the
        /// same Payments and CurrentPayment.
        /// </summary>
        public static PaymentService Instance = new PaymentService();
        /// <summary>
        /// Wallet type codes; the static helpers that branch on type compare against paypal and
        /// treat any other value as the venmo wallet.
        /// </summary>
        public static string paypal = "PP";
        public static string venmo = "VE";

        /// <summary>
        /// Last error-free get-all response; null until the first successful fetch and again after
        /// logout. Edit and delete change its lists in place instead of refetching.
        /// </summary>
        CheckoutPaymentMethodGetAllResponse Payments;
        private PaymentService()
        {
            // Ties the cache to the login session: after a logout, Payments and CurrentPayment are
            // both null, so the next cached read goes to the server.
            AccountService.Instance.OnLogoutAction += ClearPaymentCache;
        }

        private void ClearPaymentCache()
        {
            Payments = null;
            this.CurrentPayment = null;
        }

        /// <summary>
        /// Payment method chosen for checkout. GetPayments sets it from the server's selected id,
        /// SetPayment(Payment) sets it before its request, and logout, deleting the matching
        /// payment, or a wallet disconnect clear it.
        /// </summary>
        public Payment CurrentPayment { get; set; }

        /// <summary>
        /// Refetches when nothing is cached or the cached response has no payments at all; when
        /// that fetch fails, Payments keeps its old value and may still be null, which callers have
        /// to handle.
        /// </summary>
        public async Task<CheckoutPaymentMethodGetAllResponse> GetPaymentsCached()
        {
            // Example: a cached response with zero payments counts as missing, so a user with no
            // saved methods causes a server call every time this method runs.
            if (Payments == null || !Payments.AllPayments.Any())
            {
                await GetPayments();
            }
            return Payments;
        }

        /// <summary>
        /// Always calls the server. Only an error-free response replaces the cache; the response is
        /// returned either way, so callers check HasErrors themselves.
        /// </summary>
        public async Task<CheckoutPaymentMethodGetAllResponse> GetPayments()
        {
            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodGetAllResponse>(new CheckoutPaymentMethodGetAllRequest());

            if (!response.HasErrors)
            {
                Payments = response;
                // Picks CurrentPayment in order: the saved payment found by the selected id, then
                // a linked wallet method whose Id matches. When none matches, or no id is
                // selected, CurrentPayment keeps its previous value.
                if (response.SelectedId.HasValue)
                {
                    // A null result from the indexer passes the choice on to the linked wallet
                    // methods.
                    var payment = response[response.SelectedId.Value];
                    if (payment != null)
                    {
                        this.CurrentPayment = payment;
                    }
                    else if (LinkedPaymentMethodPaypal != null && response.SelectedId == LinkedPaymentMethodPaypal.Id)
                    {
                        this.CurrentPayment = LinkedPaymentMethodPaypal;
                    }
                    else if (LinkedPaymentMethodVenmo != null && response.SelectedId == LinkedPaymentMethodVenmo.Id)
                    {
                        this.CurrentPayment = LinkedPaymentMethodVenmo;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// True only when cards and electronic checks together number more than one, a current
        /// payment is set and the session configuration has dcsenabled. Example: 1 card plus 1
        /// check gives 2, so the session is asked; a single card gives 1 and returns false without
        /// asking the session.
        /// </summary>
        public async Task<bool> ShouldDisplayPaymentsAlert()
        {
            await GetPaymentsCached();
            // Reads the field rather than the returned value; it is still null when the first
            // fetch failed.
            if (Payments != null && !Payments.HasErrors)
            {
                var numCards = Payments.CreditCards.Count;
                var numChecks = Payments.ElectronicChecks.Count;
                if (numCards + numChecks > 1 && CurrentPayment != null)
                {
                    var sessionCheck = await SessionService.Instance.GetSessionCheck();
                    // Also false when the session check comes back null.
                    return sessionCheck != null && sessionCheck.Configuration.dcsenabled;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a new payment method and, on success, refetches so the cache and CurrentPayment
        /// reflect the server's state. The Payment passed in is changed: its BankAccountType is
        /// rewritten to a code. The request pads the month to two digits (5 becomes 05), sends the
        /// state as its code when PaymentStates knows the name and as given otherwise, and repeats
        /// AccountNumber in AccountNumberVerify.
        /// </summary>
        public async Task<CheckoutPaymentMethodAddAndSetResponse> AddPayment(Payment payment)
        {
            // Hack Code to fix BankAccountType value
            if (String.Equals(payment.BankAccountType, "Checking", StringComparison.OrdinalIgnoreCase))
            {
                // Matching ignores case; "Checking" becomes C here and "Savings" becomes S below,
                // while any other value, null included, is sent unchanged.
                payment.BankAccountType = "C";
            }
            else if (String.Equals(payment.BankAccountType, "Savings", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "S";
            }
            // End Hack

            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodAddAndSetResponse>(
                new CheckoutPaymentMethodAddRequest
                {
                    BillingRef = payment.BillingRef,
                    CardExpMonth = payment.ExpirationMonth != null ? payment.ExpirationMonth.Value.ToString("00") : null,
                    CardExpYear = payment.ExpirationYear != null ? payment.ExpirationYear.Value.ToString() : null,
                    CardBrand = payment.CardType,
                    AccountNumber = payment.AccountNumber,
                    AbaRouteNumber = payment.AbaRouteNumber,
                    BankName = payment.BankName,
                    AccountNumberVerify = payment.AccountNumber,
                    BankAccountType = payment.BankAccountType,
                    AccountHolder = payment.AccountHolder,
                    BillAddress1 = payment.BillingAddress.Street1,
                    BillAddress2 = payment.BillingAddress.Street2,
                    BillApt = payment.BillingAddress.Apartment,
                    BillCity = payment.BillingAddress.City,
                    BillState = PaymentStates.NameToCode(payment.BillingAddress.State) == null ? payment.BillingAddress.State : PaymentStates.NameToCode(payment.BillingAddress.State),
                    BillZipCode = payment.BillingAddress.PostalCode,
                    PaymentMethodType = payment.PaymentMethodType,
                    Csv = payment.Csv,
                    BillingCtry = payment.BillingAddress.Country, 
                });

            // A failed add leaves the cache untouched; the error response is still returned to the
            // caller.
            if(!response.HasErrors) {
                await this.GetPayments();
            }

            return response;
        }
  

        /// <summary>
        /// Builds and sends the same request as AddPayment, with the same code rewrite and the same
        /// refetch on success.
        /// </summary>
        public async Task<CheckoutPaymentMethodAddAndSetResponse> AddPaymentEx(Payment payment)
        {
            // Hack Code to fix BankAccountType value
            if (String.Equals(payment.BankAccountType, "Checking", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "C";
            }
            else if (String.Equals(payment.BankAccountType, "Savings", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "S";
            }
            // End Hack

            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodAddAndSetResponse>(
                new CheckoutPaymentMethodAddRequest
                {
                    BillingRef = payment.BillingRef,
                    CardExpMonth = payment.ExpirationMonth != null ? payment.ExpirationMonth.Value.ToString("00") : null,
                    CardExpYear = payment.ExpirationYear != null ? payment.ExpirationYear.Value.ToString() : null,
                    CardBrand = payment.CardType,
                    AccountNumber = payment.AccountNumber,
                    AbaRouteNumber = payment.AbaRouteNumber,
                    BankName = payment.BankName,
                    AccountNumberVerify = payment.AccountNumber,
                    BankAccountType = payment.BankAccountType,
                    AccountHolder = payment.AccountHolder,
                    BillAddress1 = payment.BillingAddress.Street1,
                    BillAddress2 = payment.BillingAddress.Street2,
                    BillApt = payment.BillingAddress.Apartment,
                    BillCity = payment.BillingAddress.City,
                    BillState = PaymentStates.NameToCode(payment.BillingAddress.State) == null ? payment.BillingAddress.State : PaymentStates.NameToCode(payment.BillingAddress.State),
                    BillZipCode = payment.BillingAddress.PostalCode,
                    PaymentMethodType=payment.PaymentMethodType,
                    Csv = payment.Csv,
                    BillingCtry = payment.BillingAddress.Country,
                });
        
            if(!response.HasErrors) {
                await this.GetPayments();
            }
            return response;
        }

        /// <summary>
        /// Asks the server to start a hosted payment form session of the given type; the using
        /// block disposes the global spinner handle when the call completes or throws.
        /// </summary>
        public async Task<InitHPFResponse> InitHPF(string type)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<InitHPFResponse>(new InitHPFRequest
                {
                    Type = type
                });
            }
		}

        /// <summary>
        /// Completes a hosted form entry by sending type, uID and code under the global spinner.
        /// Unlike the add calls, it does not refresh the cached payments.
        /// </summary>
        public async Task<AddHPFResponse> AddHPF(string type, string uID, string code)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<AddHPFResponse>(new AddHPFRequest
                {
                    Type = type,
                    uID = uID,
                    Code = code
                });
            }
        }



        /// <summary>
        /// Sends an edited payment by its Id, with both account number fields taken from
        /// MaskedAccountNumber rather than AccountNumber, after the same bank account type rewrite
        /// as the add calls.
        /// </summary>
        public async Task<CheckoutPaymentMethodEditResponse> EditPayment(Payment payment)
        {
            // Hack Code to fix BankAccountType value
            if(String.Equals(payment.BankAccountType, "Checking", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "C";
            }
            else if(String.Equals(payment.BankAccountType, "Savings", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "S";
            }
            // End Hack

            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodEditResponse>(
                new CheckoutPaymentMethodEditRequest
                {
                    PaymentMethodId = payment.Id,
                    CardExpMonth = payment.ExpirationMonth != null ? payment.ExpirationMonth.Value.ToString("00") : null,
                    CardExpYear = payment.ExpirationYear != null ? payment.ExpirationYear.Value.ToString() : null,
                    CardBrand = payment.CardType,
                    AccountNumber = payment.MaskedAccountNumber,
                    AbaRouteNumber = payment.AbaRouteNumber,
                    BankName = payment.BankName,
                    AccountNumberVerify = payment.MaskedAccountNumber,
                    BankAccountType = payment.BankAccountType,
                    AccountHolder = payment.AccountHolder,
                    BillAddress1 = payment.BillingAddress.Street1,
                    BillAddress2 = payment.BillingAddress.Street2,
                    BillApt = payment.BillingAddress.Apartment,
                    BillCity = payment.BillingAddress.City,
                    BillState = PaymentStates.NameToCode(payment.BillingAddress.State) == null ? payment.BillingAddress.State : PaymentStates.NameToCode(payment.BillingAddress.State),
                    BillZipCode = payment.BillingAddress.PostalCode,
                    PaymentMethodType = payment.PaymentMethodType,
                    Csv = payment.Csv,
                    BillingCtry = payment.BillingAddress.Country, 
                });
          
            // The cached entry is replaced with the edited object only when the server reports
            // no errors. Only the first list that has the id is changed.
            if (Payments != null && !response.HasErrors)
           {
                // Example: if a check's id is absent from the first list but present in the
                // second, the entry in the second list is replaced and the loop stops there.
                foreach (var paymentSet in Payments.PaymentLists)
                {
                    int index = paymentSet.FindIndex(p => p.Id == payment.Id);
                    if (index != -1)
                    {
                        paymentSet[index] = payment;
                        break;
                    }
                }
            }
    

            return response;

        }

        /// <summary>
        /// Sends the edit request for a payment by Id with both account number fields from
        /// MaskedAccountNumber, then writes the Payment into the first cached list that holds its
        /// id.
        /// </summary>
        public async Task<CheckoutPaymentMethodEditResponse> EditPaymentHPF(Payment payment)
        {
            // Hack Code to fix BankAccountType value
            if(String.Equals(payment.BankAccountType, "Checking", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "C";
            }
            else if(String.Equals(payment.BankAccountType, "Savings", StringComparison.OrdinalIgnoreCase))
            {
                payment.BankAccountType = "S";
            }
            // End Hack

            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodEditResponse>(
                new CheckoutPaymentMethodEditRequest
                {
                    PaymentMethodId = payment.Id,
                    CardExpMonth = payment.ExpirationMonth != null ? payment.ExpirationMonth.Value.ToString("00") : null,
                    CardExpYear = payment.ExpirationYear != null ? payment.ExpirationYear.Value.ToString() : null,
                    CardBrand = payment.CardType,
                    AccountNumber = payment.MaskedAccountNumber,
                    AbaRouteNumber = payment.AbaRouteNumber,
                    BankName = payment.BankName,
                    AccountNumberVerify = payment.MaskedAccountNumber,
                    BankAccountType = payment.BankAccountType,
                    AccountHolder = payment.AccountHolder,
                    BillAddress1 = payment.BillingAddress.Street1,
                    BillAddress2 = payment.BillingAddress.Street2,
                    BillApt = payment.BillingAddress.Apartment,
                    BillCity = payment.BillingAddress.City,
                    BillZipCode = payment.BillingAddress.PostalCode,
                    PaymentMethodType = payment.PaymentMethodType,
                    Csv = payment.Csv,
                    BillingCtry = payment.BillingAddress.Country, 
                });
          
            if (Payments != null)
           {
                foreach (var paymentSet in Payments.PaymentLists)
                {
                    int index = paymentSet.FindIndex(p => p.Id == payment.Id);
                    if (index != -1)
                    {
                        paymentSet[index] = payment;
                        break;
                    }
                }
            }
    

            return response;

        }

        /// <summary>
        /// Sets CurrentPayment locally, then sends the id along with the delivery pass flag taken
        /// from CartService.
        /// </summary>
        public async Task<CheckoutPaymentMethodSetResponse> SetPayment(Payment payment, string isAccountLevel = "N")
        {
            CurrentPayment = payment;
            return await SetPayment(payment.Id, isAccountLevel, CartService.Instance.IsDeliveryPassCart);
        }

        /// <summary>
        /// Tells the server which payment method to use. isAccountLevel is sent as a string, "N" by
        /// default; this overload leaves CurrentPayment and the cache alone.
        /// </summary>
        public async Task<CheckoutPaymentMethodSetResponse> SetPayment(long id, string isAccountLevel = "N",bool isDelPassCart = false)
        {
            return await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodSetResponse>(
                new CheckoutPaymentMethodSetRequest
                {
                    PaymentMethodId = id,
                    IsAccountLevel=isAccountLevel,
                    DlvPassCart = isDelPassCart,
                });
        }

		/// <summary>
		/// Refetches first, then deletes the payments one at a time. It loops over a ToList
		/// snapshot, so entries removed from the cache during the loop do not change which payments
		/// are visited.
		/// </summary>
		public async Task DeleteAllPayments()
		{
			var payments = await GetPayments();
			
			foreach (var payment in payments.AllPayments.ToList())
			{
                await DeletePayment(payment);
			}
		}

        /// <summary>
        /// Deletes on the server. Only on success does it clear CurrentPayment when the Ids match
        /// and remove the entry from the first cached list that holds it.
        /// </summary>
        public async Task<CheckoutPaymentMethodDeleteResponse> DeletePayment(Payment payment)
        {
            var response = await FdApiClient.Instance.GetResponse<CheckoutPaymentMethodDeleteResponse>(
                new CheckoutPaymentMethodDeleteRequest
                {
                    PaymentMethodId = payment.Id,
                });

            if (!response.HasErrors)
            {

                if (payment != null && CurrentPayment != null && payment.Id == CurrentPayment.Id)
                {
                    CurrentPayment = null;
                }
                // The null-conditional check lets a delete run before any fetch, when there is no
                // cache to patch.
                if (Payments?.PaymentLists != null)
                {
                    foreach (var paymentSet in Payments.PaymentLists)
                    {
                        int index = paymentSet.FindIndex(p => p.Id == payment.Id);
                        if (index != -1)
                        {
                            paymentSet.RemoveAt(index);
                            break;
                        }
                    }
                }
            
            }
            return response;
        }

        /// <summary>
        /// Looks up one payment by id through the cache, fetching only when needed; returns null
        /// when no response is available.
        /// </summary>
        public async Task<Payment> GetPayment(long paymentId)
        {
            var response = await GetPaymentsCached();
            return response?[paymentId];
        }

        /// <summary>
        /// Queries the MasterPass status under the global spinner, with no caching.
        /// </summary>
        public async Task<MasterPassStatusResponse> GetMasterPassStatus()
        {
            using(ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<MasterPassStatusResponse>(new MasterPassStatusRequest());
            }
        }

        public async Task<MasterPassCheckoutResponse> MasterPassCheckout()
        {
            using(ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<MasterPassCheckoutResponse>(new MasterPassCheckoutRequest());
            }
        }

      

        /// <summary>
        /// Same call as MasterPassCheckout, but with the V7 request and response types and
        /// MasterPassVersion fixed to V7.
        /// </summary>
        public async Task<MasterPassCheckoutResponseV7> MasterPassCheckoutV7()
        {
            using(ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<MasterPassCheckoutResponseV7>(new MasterPassCheckoutRequestV7 { MasterPassVersion = "V7" });
            }
        }

        /// <summary>
        /// Passes the OAuth and pairing token and verifier pairs and the checkout URI to the server
        /// to get checkout data; the V7 variant below drops the pairing pair.
        /// </summary>
        public async Task<MasterPassCheckoutDataResponse> GetMasterPassCheckoutData(string oauthToken, string oauthVerifier, string pairingToken, string pairingVerifier, string checkoutUri)
        {
            using(ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<MasterPassCheckoutDataResponse>(new MasterPassCheckoutDataRequest()
                {
                    OauthToken = oauthToken,
                    OauthVerifer = oauthVerifier,
                    PairingToken = pairingToken,
                    PairingVerifer = pairingVerifier,
                    CheckoutUrl = checkoutUri
                });
            }
        }


        public async Task<MasterPassCheckoutDataResponse> GetMasterPassCheckoutDataV7(string oauthToken, string oauthVerifier,  string checkoutUri)
        {
            using(ProgressHelper.ShowGlobalProgressSpinner())
            {
                return await FdApiClient.Instance.GetResponse<MasterPassCheckoutDataResponse>(new MasterPassCheckoutDataRequestV7()
                {
                    OauthToken = oauthToken,
                    OauthVerifer = oauthVerifier,
                    CheckoutUrl = checkoutUri,
                    MasterPassVersion = "V7"
                });
            }
        }

        /// <summary>
        /// Wallet method linked for the paypal code, or null when none is linked. It is static and
        /// outside the logout handler, so a logout does not clear it.
        /// </summary>
        public static PayPalPaymentMethod LinkedPaymentMethodPaypal
        {
            get;
            private set;
        }

        /// <summary>
        /// Counterpart for the venmo code; each static helper that branches on type writes here for
        /// any type other than paypal.
        /// </summary>
        public static PayPalPaymentMethod LinkedPaymentMethodVenmo
        {
            get;
            private set;
        }

        /// <summary>
        /// Asks the server whether the given wallet type is paired and returns the response as it
        /// is.
        /// </summary>
        public static async Task<PayPalResponse> IsPayPalWalletPaired(string eWalletType, Action<PayPalResponse> responseAction = null)
        {
            var isPaired = new isPayPalPairedRequest { 
                EWalletType = eWalletType
            };
            var response = await FdApiClient.Instance.GetResponse<PayPalResponse>(isPaired);
            // An error response is only logged as a warning, with its message and type name; the
            // caller still gets the response to inspect.
            if(response!=null && response.HasErrors)
            {
                var error = new ServerError(response.GetType().Name + " " + response.ErrorString);
                var Custom_dict = new StringPairs();
                Custom_dict.Add("Server Error Message", response.ErrorString);
                Custom_dict.Add("Response Type", response.GetType().ToString());
                InsightsHelper.Warn(error, Custom_dict);
            }
            return response;
        }

        /// <summary>
        /// responseAction is called once, inside onFinished, with the response.
        /// </summary>
        public static async Task<PayPalResponse> UpdatePayPalWalletToken(string eWalletType, string nonce, string deviceId, string email, string firstName, string lastName, Action<PayPalResponse> responseAction = null)
        {
            // Sends the wallet token (nonce) together with the user's device and contact details.
            // When the response carries a PaymentMethod, that method becomes the linked one for
            // its type.
            var task = new UpdateWalletTokenRequest
            {
                EWalletType = eWalletType,
                TokenValue = nonce,
                FirstName = firstName,
                LastName = lastName,
                DeviceId = deviceId,
                EmailId = email

            };

            Action<PayPalResponse> onFinished = r =>
            {
                if(r!=null && r.PaymentMethod != null)
                {
                    // A paypal code stores into LinkedPaymentMethodPaypal; any other code, venmo
                    // included, stores into LinkedPaymentMethodVenmo.
                    if (eWalletType.Equals(paypal))
                    {
                        LinkedPaymentMethodPaypal = r.PaymentMethod;
                    }
                    else
                    {
                        LinkedPaymentMethodVenmo = r.PaymentMethod;
                    }
                }
                if (responseAction != null)
                {
                    responseAction(r);
                }
            };
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var response = await FdApiClient.Instance.GetResponse<PayPalResponse>(task);
                // Runs before the spinner is disposed, so responseAction also executes while the
                // spinner is shown.
                onFinished (response);
                return response;
            }
        }

        /// <summary>
        /// Disconnects the paypal wallet under the spinner. On success, a current payment equal to
        /// the linked paypal method is deleted and cleared, and the linkage is dropped. Errors are
        /// shown in an alert, and responseAction, when given, receives the response in every case.
        /// </summary>
        public static async Task<PayPalResponse> DisconnectPaypal(Action<PayPalResponse> responseAction = null)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var task = new DisconnectWalletRequest { 
                    EWalletType=paypal
                };
                var response = await FdApiClient.Instance.GetResponse<PayPalResponse>(task);
                if (response != null && !response.HasErrors)
                {
                    if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment == PaymentService.LinkedPaymentMethodPaypal)
                    {
                        await PaymentService.Instance.DeletePayment(PaymentService.Instance.CurrentPayment);
                        // DeletePayment clears CurrentPayment only on a successful delete with
                        // matching Ids, so this line clears it whatever the delete returned.
                        PaymentService.Instance.CurrentPayment = null;
                    }
                    ClearOldLinkage(paypal);
                }
                else if (response!=null && response.HasErrors)
                {
                    AlertHelper.ShowAlert(response.ErrorString);
                }
                if (responseAction != null)
                {
                    responseAction(response);
                }
                return response;
            }
        }

        /// <summary>
        /// Same flow as DisconnectPaypal, for the venmo code and LinkedPaymentMethodVenmo.
        /// </summary>
        public static async Task<PayPalResponse> DisconnectVenmo(Action<PayPalResponse> responseAction = null)
        {
            using (ProgressHelper.ShowGlobalProgressSpinner())
            {
                var task = new DisconnectWalletRequest{ 
                    EWalletType = venmo
                };
                var response = await FdApiClient.Instance.GetResponse<PayPalResponse>(task);
                if (response != null && !response.HasErrors)
                {
                    if (PaymentService.Instance.CurrentPayment != null && PaymentService.Instance.CurrentPayment == PaymentService.LinkedPaymentMethodVenmo)
                    {
                        await PaymentService.Instance.DeletePayment(PaymentService.Instance.CurrentPayment);
                        PaymentService.Instance.CurrentPayment = null;
                    }
                    ClearOldLinkage(venmo);
                }
                else if (response!=null && response.HasErrors)
                {
                    AlertHelper.ShowAlert(response.ErrorString);
                }
                if (responseAction != null)
                {
                    responseAction(response);
                }
                return response;
            }
        }

        /// <summary>
        /// Fetches a client token for the wallet type. An error response raises an alert first,
        /// then responseAction, when given, receives the response either way.
        /// </summary>
        public static async Task<PayPalGetClientTokenResponse> GetClientToken(string type, Action<PayPalGetClientTokenResponse> responseAction = null)
        {
            var task = new GetClientTokenWithTypeRequest { 
                EWalletType =type
            };
            var response = await FdApiClient.Instance.GetResponse<PayPalGetClientTokenResponse>(task);

            if(response != null && response.HasErrors)
            {
                AlertHelper.ShowAlert(response.ErrorString);
            }
            if (responseAction != null)
            {
                responseAction(response);
            }
            return response;
        }

        /// <summary>
        /// async void, so callers cannot await it, and the linkage changes only after the pairing
        /// check returns. A failed check, a missing method or an Id of 0 or below all clear the
        /// linkage for that type.
        /// </summary>
        public static async void InitPayPalWallet(string type)
        {
            var r = await PaymentService.IsPayPalWalletPaired(type);
            PayPalPaymentMethod paymentMethod = null;
            // if we fail to load the payment method, assume its never been loaded.
            if (r != null && !r.HasErrors){
                // On a null PaymentMethod the lifted comparison with 0 yields false, so
                // paymentMethod stays null.
                if(r.PaymentMethod?.Id > 0){
                    paymentMethod = r.PaymentMethod;
                }
            }
            if(type.Equals(paypal)){
                LinkedPaymentMethodPaypal = paymentMethod;
            }else{
                LinkedPaymentMethodVenmo = paymentMethod;
            }
        }

        /// <summary>
        /// True while LinkedPaymentMethodPaypal holds a method, whether set by InitPayPalWallet or
        /// by UpdatePayPalWalletToken, and not cleared since.
        /// </summary>
        public static bool IsPaypalLinked
        {
            get
            {
                return (LinkedPaymentMethodPaypal != null);
            }
        }


        public static bool IsVenmoLinked
        {
            get
            {
                return (LinkedPaymentMethodVenmo != null);
            }
        }
     
        /// <summary>
        /// Clears the linked method for paypal, or for venmo when given any other code;
        /// CurrentPayment and the cache are left as they are.
        /// </summary>
        public static void ClearOldLinkage(string type)
        {
            if(type.Equals(PaymentService.paypal)){
                LinkedPaymentMethodPaypal = null;
            }else{
                LinkedPaymentMethodVenmo = null;
            }  
        }


    }
}
