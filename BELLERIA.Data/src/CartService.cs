/*
 * Keeps one shared cart snapshot and sends every cart change through the remote API client. Reads
 * go through GetCartDetailCached, which reloads under cartLock only when nothing is cached or a
 * refresh is forced. Writes go through ThreadSafeCartAction, which waits for account
 * initialization, may ask for an address, runs the request, reloads the cart into
 * _cachedCartDetail and raises CartUpdated and CartUpdatedWithType. ApplyChangesToCart sits above
 * both: under applyLock it compares a wanted product configuration with the cached cart and picks
 * remove, add or update, then adds any Great Additions. A failed reload keeps the previous
 * snapshot, or an empty CartDetail if there was none.
 */
using Action = System.Action;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Talvador.Core;

namespace BELLERIA.Data
{
    public class CartService
    {
        /// <summary>
        /// Guards _cachedCartDetail and serializes cart mutations. With a count of 1 it acts as a
        /// mutex, and SemaphoreSlim is not re-entrant, so code that already holds it must not start
        /// another mutation or a forced refresh.
        /// </summary>
        SemaphoreSlim cartLock = new SemaphoreSlim(1);
        /// <summary>
        /// One-shot flag that is never set back to true, so this instance shows the unique-SKU
        /// limit alert at most once.
        /// </summary>
        bool ShouldDisplayMaxItemsAlert = true;

        /// <summary>
        /// Raised after each reload in GetCartDetailCached or ThreadSafeCartAction while cartLock
        /// is still held. CartUpdatedWithType carries the change kind, which is Updated for a plain
        /// reload.
        /// </summary>
        public event System.Action CartUpdated;

        public event System.Action<CartChangeType> CartUpdatedWithType;

        /// <summary>
        /// Sent as DlvPassCart on every reload. Only the single-product AddToCart writes it, so its
        /// value carries over into every later refresh until another such call resets it.
        /// </summary>
        public bool IsDeliveryPassCart { get; set; } = false;

        /// <summary>
        /// Nested calls inside this class go through Instance rather than this, so the cart they
        /// read and change is always the singleton's.
        /// </summary>
        public static readonly CartService Instance = new CartService();

        /// <summary>
        /// Holds the last successfully loaded cart, or an empty CartDetail after a failed first
        /// load. Remove(list), RemoveAll and IsDPPresentInCart read it without taking cartLock.
        /// </summary>
        public CartDetail _cachedCartDetail;

        public async Task<CartDetail> GetCartDetailCached(bool forceUpdate = false)
        {
            // The first check skips the lock when a snapshot exists and no refresh was asked for,
            // so repeated reads cost no request.
            if (_cachedCartDetail == null || forceUpdate)
            {
                await cartLock.WaitAsync();
                try
                {
                    // This check repeats after the wait. If two callers both find the cache empty,
                    // the first loads it and the second finds it filled and skips the request;
                    // with forceUpdate set, each queued caller reloads again.
                    if (_cachedCartDetail == null || forceUpdate)
                    {
                        var response = await GetCartDetail(IsDeliveryPassCart);
                        // A null response, which GetCartDetail returns after catching an
                        // exception, or a response with errors keeps the previous snapshot. An
                        // empty CartDetail is stored only when nothing was cached.
                        if (response != null && !response.HasErrors)
                        {
                            this._cachedCartDetail = response.CartDetail;
                        }
                        else if (_cachedCartDetail == null)
                        {
                            this._cachedCartDetail = new CartDetail();
                        }

                        // The events fire even after a failed reload, so listeners redraw from the
                        // kept snapshot.
                        CartUpdated?.Invoke();
                        CartUpdatedWithType?.Invoke(CartChangeType.Updated);
                    }
                }
                catch (Exception e)
                {
                    InsightsHelper.Warn(e);
                    Log.Exception(e, "In GetCartDetailCached() with updateflag=" + forceUpdate);
                }
                finally
                {
                    // Releasing in finally keeps an exception from the request or from an event
                    // handler from blocking every later cart call.
                    cartLock.Release();
                }
            }

            // Read outside the lock, and still null if an exception was thrown before the first
            // assignment.
            return _cachedCartDetail;
        }

        /// <summary>
        /// Runs one cart mutation under cartLock, then reloads the cart and raises the change
        /// events. Mutations never overlap, and each one is followed by a refresh. If an exception
        /// is thrown before the mutation returns, the result is an error response instead of null.
        /// </summary>
        async Task<T> ThreadSafeCartAction<T>(Func<Task<T>> action, CartChangeType type) where T : FdResponse, new()
        {
            await cartLock.WaitAsync();
            T result = null;
            try
            {
                // Making sure session is initialized before calling any API methods.
                await AccountService.Instance.WaitForInitializationTask.Task;

                // The popup runs only when no address is set, a handler is wired and the account
                // is not initializing. If it reports errors, the mutation, reload and events are
                // all skipped; finally still releases the lock.
                if (AddressService.Instance.CurrentAddress == null && ShowAddressLocatorPopup != null && !AccountService.Instance.IsInitializing) {
                    var response = await ShowAddressLocatorPopup();
                    if (response.HasErrors) {
                        return new T { ErrorString = response.ErrorString };
                    }
                }

                // result is assigned before the reload. An exception thrown later, in the reload,
                // the alert or an event handler, therefore leaves the server's own response in
                // result.
                result = await action();

                // The reload uses the current IsDeliveryPassCart, so it matches the cart type the
                // last single-product add chose.
                var updatedCartDetailResponse = await GetCartDetail(IsDeliveryPassCart);

                // This runs before the error check, so it reads CartDetail from a failed reload
                // too, whenever one was returned.
                if (updatedCartDetailResponse?.CartDetail != null)
                    DisplayMaxNumberOfItemsAlertIfNeeded(updatedCartDetailResponse.CartDetail);

                if (updatedCartDetailResponse != null && !updatedCartDetailResponse.HasErrors)
                {
                    this._cachedCartDetail = updatedCartDetailResponse.CartDetail;
                }
                // Just use what we had so we don't lose cart details (promo codes, etc) which get wiped out in our UI if it has an error
                else if (_cachedCartDetail == null)
                {
                    this._cachedCartDetail = new CartDetail();
                }

                CartUpdated?.Invoke();
                CartUpdatedWithType?.Invoke(type);
            }
            catch (Exception ex)
            {
                // A late exception skips the events, so listeners are not told about a change that
                // did reach the server.
                Log.Exception(ex, "Is there an exception here?");
                if (result == null)
                    result = new T { ErrorString = ex.Message };
            }
            finally
            {
                cartLock.Release();
            }
            return result;
        }

        /// <summary>
        /// Callers pass a non-null cart. The flag is cleared even when the limit message has no
        /// text, so a notice without text uses up the single alert.
        /// </summary>
        private void DisplayMaxNumberOfItemsAlertIfNeeded(CartDetail cartDetail)
        {
            if (ShouldDisplayMaxItemsAlert && cartDetail.ShowUniqueSkusLimitMsg)
            {
                ShouldDisplayMaxItemsAlert = false;
                if (cartDetail?.UniqueSkuLimitMsg != null)
                    AlertHelper.ShowAlert("", cartDetail.UniqueSkuLimitMsg);
            }
        }

        /// <summary>
        /// Runs without cartLock and without a reload or events. Inside ApplyPromoCode it runs in
        /// the locked action, and its response is discarded there.
        /// </summary>
        public async Task<FdResponse> ConsolidateCart()
        {
            return await FdApiClient.Instance.GetResponse<GetConsolidatedCartResponse>(new GetConsolidatedCartRequest());
        }

        /// <summary>
        /// Analytics records every product before the request, whatever its outcome. An error alert
        /// is shown and awaited until a button is clicked, unless analyticsTitle is null or equals
        /// "orders".
        /// </summary>
        public async Task<CartAddMultipleResponse> AddToCart(List<ProductConfiguration> products, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {
            foreach (var product in products)
            {
                AnalyticsService.AddToCart(product, analyticsChannel, analyticsLocation, analyticsTitle);
            }

            var response = await ThreadSafeCartAction(() =>
            {
                return FdApiClient.Instance.GetResponse<CartAddMultipleResponse>(new CartAddMultipleRequest
                {
                    ProductsConfiguration = products
                });
            }, CartChangeType.Added);

            if (response.HasErrors && analyticsTitle != null && !analyticsTitle.Equals("orders")) {
                await FdAlertHelper.ShowResponseAlert(response).ClickedButtonTask;
            }

            return response;
        }

		/// <summary>
		/// Sets IsDeliveryPassCart before taking the lock, so the reload after this add uses the
		/// same cart type as the request. Exceptions are logged and give null, which the private
		/// UpdateCart checks for.
		/// </summary>
		public async Task<CartAddResponse> AddToCart(ProductConfiguration productConfig,
													 string analyticsChannel = null,
													 string analyticsLocation = null,
													 string analyticsTitle = null,
													 bool isDelPassCart = false)
		{
            IsDeliveryPassCart = isDelPassCart;
            try
			{
				var response = await ThreadSafeCartAction(() =>
															{
																 return FdApiClient.Instance.GetResponse<CartAddResponse>(new CartAddRequest
															        {
															            ProductConfiguration = productConfig,
                                                                        DlvPassCart = isDelPassCart
															        });
															 }, CartChangeType.Added);

				// Analytics
				if (!response.HasErrors)
				{
					// The provider event and the analytics call fire only after a successful add,
					// unlike the list overload, which records before sending.
					BloomReachProvider provider = new BloomReachProvider();
					provider.AddToCartEvent(productConfig);

					AnalyticsService.AddToCart(productConfig,
											   analyticsChannel,
											   analyticsLocation,
											   analyticsTitle);
				}
				return response;
			}
			catch (Exception ex)
			{
				InsightsHelper.Warn(ex);
				Log.Exception(ex, "In AddToCart()");
			}

			return null;
		}

		/// <summary>
		/// A successful update is recorded through AnalyticsService.AddToCart with the new
		/// configuration. A failed one records nothing.
		/// </summary>
		public async Task<CartUpdateResponse> UpdateCart(ProductConfiguration productConfiguration,
														 string cartLineId,
														 string analyticsChannel = null,
														 string analyticsLocation = null,
														 string analyticsTitle = null)
        {
			var response = await ThreadSafeCartAction(() =>
														{
															return FdApiClient.Instance.GetResponse<CartUpdateResponse>(new CartUpdateRequest
						            {
						                CartLineId = cartLineId,
						                ProductConfiguration = productConfiguration
						            });
													}, CartChangeType.Updated);

			// Analytics
			if (!response.HasErrors)
			{
				AnalyticsService.AddToCart(productConfiguration,
										   analyticsChannel,
										   analyticsLocation,
										   analyticsTitle);
			}
			return response;
		}


        /// <summary>
        /// Records no analytics itself. The private UpdateCart records the removal before calling
        /// this.
        /// </summary>
        public async Task<CartRemoveSingleItemResponse> Remove(string itemId)
        {
            return await ThreadSafeCartAction(() =>
            {
                return FdApiClient.Instance.GetResponse<CartRemoveSingleItemResponse>(new CartRemoveSingleItemRequest(itemId));
            }, CartChangeType.Deleted);
        }

        /// <summary>
        /// Analytics picks the removed lines from the cached cart by CartLineId before the request
        /// and records them whatever the outcome. A null itemIds skips analytics, but the request
        /// is still sent.
        /// </summary>
        public async Task<CartRemoveSelectedItemsResponse> Remove(List<string> itemIds)
        {
            // Analytics
            if (itemIds != null)
            {
                var removedItems = _cachedCartDetail.GetAllLineItems().Where(l => itemIds.Any(id => id == l.CartLineId)).ToList();
                AnalyticsService.RemoveMultipleItemsFromCart(removedItems, false);
            }

            return await ThreadSafeCartAction(() =>
            {
                return FdApiClient.Instance.GetResponse<CartRemoveSelectedItemsResponse>(new CartRemoveSelectedItemsRequest(itemIds));
            }, CartChangeType.Deleted);
        }

        /// <summary>
        /// Records every cached line as removed before the request. With no snapshot, nothing is
        /// recorded and the request is still sent.
        /// </summary>
        public async Task<CartRemoveAllItemsResponse> RemoveAll()
        {
            // Analytics
            if (_cachedCartDetail != null)
            {
                AnalyticsService.RemoveMultipleItemsFromCart(_cachedCartDetail.GetAllLineItems(), false);
            }

            return await ThreadSafeCartAction(() =>
            {
                return FdApiClient.Instance.GetResponse<CartRemoveAllItemsResponse>(new CartRemoveAllItemsRequest());
            }, CartChangeType.Deleted);
        }

        /// <summary>
        /// Reported to listeners as Deleted, like the other removals.
        /// </summary>
        public async Task<FdResponse> RemoveAlcoholFromCart()
        {
            return await ThreadSafeCartAction(() =>
            {
                return FdApiClient.Instance.GetResponse<FdResponse>(new AlcoholRemoveFromCartRequest());
            }, CartChangeType.Deleted);
        }

        /// <summary>
        /// Applies the code, consolidates and logs a page view inside one locked action. The cart
        /// is reloaded only after both requests, and the caller gets the apply response.
        /// </summary>
        public async Task<CartApplyPromoCodeResponse> ApplyPromoCode(string promoCode)
        {
			var result = await ThreadSafeCartAction(async () => {

		        var response = await FdApiClient.Instance.GetResponse<CartApplyPromoCodeResponse>(new CartApplyPromoCodeRequest(promoCode));

				await ConsolidateCart();

		        AnalyticsService.PageView("Promo Code Applied", "Order Modify");
		        return response;
		    },
		    CartChangeType.Updated);

            // Stored even when it holds errors, so CurrentPromoCodeResponse always reflects the
            // last attempt.
            return this.CurrentPromoCodeResponse = result;
        }

		/// <summary>
		/// The value is passed through unchanged, and listeners see an Updated change after the
		/// reload.
		/// </summary>
		public async Task<FdResponse> SetTip(decimal value)
        {
			return await ThreadSafeCartAction(() =>
                                              {
                                                  return FdApiClient.Instance.GetResponse<FdResponse>(new CartSetTipRequest(value));
                                              }, CartChangeType.Updated);
        }

		/// <summary>
		/// Works like SetTip, with the donation request.
		/// </summary>
		public async Task<FdResponse> SetDonation(decimal value)
        {
            return await ThreadSafeCartAction(() =>
                                              {
                                                  return FdApiClient.Instance.GetResponse<FdResponse>(new CartSetDonationRequest(value));
                                              }, CartChangeType.Updated);
        }

		/// <summary>
		/// Runs without cartLock, reload or events, so the cached cart stays stale until a later
		/// reload.
		/// </summary>
		public async Task<CartReplaceProductResponse> ReplaceProduct(string prodId, string category)
        {
            return await FdApiClient.Instance.GetResponse<CartReplaceProductResponse>(new CartReplaceProductRequest(prodId,category));
        }

        /// <summary>
        /// Takes no lock and leaves the cache alone; callers that hold cartLock decide what to
        /// store. On success, the configuration of every line is pushed to ProductService under the
        /// Bag section. Exceptions become a null return.
        /// </summary>
        private async Task<CartGetDetailResponse> GetCartDetail(bool isDelPassCart = false)
        {
            try
            {
                CartGetDetailRequest request = new CartGetDetailRequest();
                request.DlvPassCart = isDelPassCart;
                var response = await FdApiClient.Instance.GetResponse<CartGetDetailResponse>(request);
                if (response != null && !response.HasErrors)
                {
                    var products = response.CartDetail.GetAllLineItems().Select(line => line.ProductConfiguration).ToList();
                    await ProductService.Instance.UpdateProductConfigs(products, GlobalTabSection.Bag.ToString());
                }
                return response;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
                Log.Exception(ex, "In GetCartDetail()");
            }

            return null;
        }

        /// <summary>
        /// Makes two passes, each matching on Id and SKU. The first also matches the requested
        /// quantity, the second the available quantity. For example, with 5 requested, 3 available
        /// and a cart line of 3, the second pass finds the line. Returns null if neither pass
        /// matches.
        /// </summary>
        public LineItem GetCartLineItemFromAtpCase(ATPCase atpCase, CartDetail cartDetail)
        {
            LineItem match = cartDetail.GetAllLineItems().FirstOrDefault(a => a.ProductConfiguration.Id == atpCase.ProductConfiguration.Id && a.ProductConfiguration.Quantity == atpCase.ProductConfiguration.Quantity && a.ProductConfiguration.SkuCode == atpCase.ProductConfiguration.SkuCode);

            if (match == null)
            {
                match = cartDetail.GetAllLineItems().FirstOrDefault(a => a.ProductConfiguration.Id == atpCase.ProductConfiguration.Id && a.ProductConfiguration.Quantity == atpCase.AvailableQuantity && a.ProductConfiguration.SkuCode == atpCase.ProductConfiguration.SkuCode);
            }

            return match;
        }

#region Apply Product Changes

        /// <summary>
        /// Item1 says whether the cart must change; Item2 is the matched line or null. Not in cart
        /// with quantity 0 gives (false, null). Not in cart with any other quantity gives (true,
        /// null). In cart, a different quantity, a configurable product or different options gives
        /// (true, line). For example, a cart line of 2 and a new 2 with equal options on a plain
        /// product gives (false, null).
        /// </summary>
        public async Task<Tuple<bool, LineItem>> HasChangesToApply(ProductConfiguration newProductConfig)
        {
            var cartDetail = await CartService.Instance.GetCartDetailCached();

            LineItem existingLineItem = cartDetail.FindItem(newProductConfig.Id);

            // Item not in cart and count is more than 0, needs to be added
            if (existingLineItem == null && newProductConfig.Quantity != 0)
            {
                return new Tuple<bool, LineItem>(true, null);
            }

            var hasChanges = existingLineItem != null;

            if (hasChanges)
            {
                // If counts are different then something needs to be updated (even if it is =  0)
                hasChanges = newProductConfig.Quantity != existingLineItem.ProductConfiguration.Quantity;

                // For configurable products we need to check to see if the options have changed
                if (!hasChanges)
                {
                    if (!hasChanges)
                        hasChanges = await newProductConfig.IsConfigurableProduct();
                }

                // Compare options
                if (!hasChanges)
                    hasChanges = !newProductConfig.OptionsAreEqual(existingLineItem.ProductConfiguration.Options);
            }

            if (hasChanges)
            {
                return new Tuple<bool, LineItem>(true, existingLineItem);
            }

            return new Tuple<bool, LineItem>(false, null);
        }

		/// <summary>
		/// Apply changes to Cart
		/// </summary>
		/// <param name="showProgressSpinner">Instruct the method to display the widget's progress spinner.</param>
		/// <param name="newProductConfig">The updated product configuration.</param>
		/// <param name="updateState">Instructs the method to call the widget's UpdateState() method.</param>
		/// <param name="showAddedToCartAlert">Instructs the method to display the added to cart prompt.</param>
		/// <param name="analyticsChannel">The analytics channel with which this product came to the current cart.</param>
		/// <param name="analyticsLocation">The analytics location.</param>
		public async Task<FdResponse> ApplyChangesToCart(ProductConfiguration newProductConfig,
		                                                 Func<IDisposable> showProgressSpinner,
		                                                 Action updateState, Action<string> showAddedToCartAlert,
		                                                 string analyticsChannel = null,
		                                                 string analyticsLocation = null,
		                                                 string analyticsTitle = null)
        {
            // Holding applyLock across the compare and the change stops two quick calls from both
            // seeing the item as missing and adding it twice. applyLock is always taken before
            // cartLock, never after.
            await applyLock.WaitAsync();
            try
            {
                var changesToApply = await HasChangesToApply(newProductConfig);
                // With nothing to apply, no spinner is shown and updateState is not called.
                if (!changesToApply.Item1)
                {
                    // Nothing to apply: do nothing and don't alert the user
                    return new FdResponse();
                }

                FdResponse response;
                // The spinner handle is disposed on every exit from the block, including the early
                // return. A null func gives a null resource, which using accepts.
                using (showProgressSpinner?.Invoke())
                {
                    response = await UpdateCart(changesToApply.Item2,
                                                newProductConfig,
                                                showAddedToCartAlert,
											    analyticsChannel,
											    analyticsLocation,
											    analyticsTitle);

                    // A null result means there was nothing to do, or the single-product add
                    // caught an exception. An empty response is returned, and updateState is
                    // skipped.
                    if (response == null)
                    {
                        return new FdResponse();
                    }

                    if (response.HasErrors)
                    {
                        // If the popup closes without errors and the acknowledgement succeeds, the
                        // same change is sent once more. Otherwise the original error response is
                        // returned without a further alert.
                        if (response.Errors.ContainsKey(ApiErrors.HealthWarning))
                        {
                            var popup = await ShowFirstAlcoholWarningPopup();
                            if (!popup.HasErrors)
                            {
	                            var ackWarning = await AlcoholService.Instance.AcknowledgeAlcoholWarning();

								if (ackWarning)
								{
									response = await UpdateCart(changesToApply.Item2,
																newProductConfig,
																showAddedToCartAlert,
																analyticsChannel,
																analyticsLocation,
																analyticsTitle);
								}
                            }
                        } else
                        {
                            // Any other error shows an alert and waits for a button click before
                            // updateState runs.
                            var task = FdAlertHelper.ShowResponseAlert(response);
                            await task.ClickedButtonTask;
                        }
                    }

                    updateState?.Invoke();
                }
                return response;
            } finally
            {
                applyLock.Release();
            }
        }

		/// <summary>
		/// Decides which call to make. Both line and quantity absent gives null. A positive
		/// quantity below the product's QuantityMinimum is raised to it in the caller's object;
		/// with a minimum of 2, a request for 1 becomes 2. Quantity 0 with a line id removes the
		/// line. No existing line adds it. Otherwise the line is updated. An existing line with
		/// quantity 0 and no id does nothing and leaves result null.
		/// </summary>
		private async Task<FdResponse> UpdateCart(LineItem existingLineItem, ProductConfiguration newProductConfig, Action<string> showAddedToCartAlert, string analyticsChannel = null, string analyticsLocation = null, string analyticsTitle = null)
        {

            if (existingLineItem == null && newProductConfig.Quantity == 0)
            {
                return null;
            }

            if (newProductConfig.Quantity > 0)
            {
                if (newProductConfig.Quantity < (decimal)(newProductConfig.CachedProduct.QuantityMinimum ?? 0))
                {
                    newProductConfig.Quantity = (decimal)(newProductConfig.CachedProduct.QuantityMinimum ?? 0);
                }
            }

            FdResponse result = null;

            // If we are changing the quantity to 0 we should delete from cart
            if (newProductConfig.Quantity == 0 && existingLineItem?.CartLineId != null)
            {
                // Analytics
                AnalyticsService.RemoveFromCart(existingLineItem?.ProductConfiguration?.CachedProduct);

                result = await CartService.Instance.Remove(existingLineItem?.CartLineId);
                // Cleared whatever the result, so this line object no longer points at a cart
                // line.
                existingLineItem.CartLineId = null;
                if (result != null && !result.HasErrors)
                {
					 // showAddedToCartAlert is called without a null check, unlike the spinner and
					 // updateState, so callers must supply it.
					 showAddedToCartAlert.Invoke("Item was removed from bag");

                }
            }
            else if (existingLineItem == null)
            {
                result =
                    await CartService.Instance
                                     .AddToCart(newProductConfig, analyticsChannel,
                                                analyticsLocation, analyticsTitle);

                if (result != null && !result.HasErrors)
                {
					showAddedToCartAlert.Invoke("Item was added to bag");

                }
            }
            else if (newProductConfig.Quantity != 0) // Only call update if qty is not 0
            {
	            result =
		            await CartService.Instance
		                             .UpdateCart(newProductConfig, existingLineItem.CartLineId,
		                                         analyticsChannel, analyticsLocation, analyticsTitle);
	            if (result != null && !result.HasErrors)
	            {
		            showAddedToCartAlert.Invoke("Item was updated to bag");

	            }
            }

            // Great Additions are added after the main change. Their result replaces the main
            // result only when the main change did not report an error.
            if (newProductConfig.GreatAdditions?.Any() == true)
            {
                var additionsResult =
					await CartService.Instance
	                                 .AddToCart(newProductConfig.GreatAdditions, analyticsChannel,
	                                            analyticsLocation, analyticsTitle);
	            if (additionsResult != null && !additionsResult.HasErrors)
	            {
		            showAddedToCartAlert.Invoke("Great Additions added to bag");

	            }

                // For example, if the main update succeeds and the additions fail, the caller gets
                // the additions' error and ApplyChangesToCart alerts on it. If the main change
                // failed, its error is kept. If nothing was done, the additions' result is
                // returned.
                if (result == null || !result.HasErrors)
                    result = additionsResult;
            }
            return result;
        }
#endregion

        /// <summary>
        /// Runs without cartLock, reload or events.
        /// </summary>
        public async Task<FdResponse> ClipCoupon(string couponId)
        {
            return await FdApiClient.Instance.GetResponse<FdResponse>(new CartClipCouponRequest {
				CouponId = couponId
			});
        }

        /// <summary>
        /// Outer lock for ApplyChangesToCart; its count of 1 admits one caller at a time.
        /// </summary>
        private SemaphoreSlim applyLock = new SemaphoreSlim(1);
        /// <summary>
        /// Set by the caller. When null, the address prompt in ThreadSafeCartAction is skipped.
        /// </summary>
        public Func<Task<FdResponse>> ShowAddressLocatorPopup;

        /// <summary>
        /// Called without a null check when a HealthWarning error arrives in ApplyChangesToCart, so
        /// it must be set before then.
        /// </summary>
        public Func<Task<FdResponse>> ShowFirstAlcoholWarningPopup;

        /// <summary>
        /// Holds the result of the last ApplyPromoCode call, including one with errors.
        /// </summary>
        public CartApplyPromoCodeResponse CurrentPromoCodeResponse;

        /// <summary>
        /// Gathers lines whose product GetProductByIdIfAvailable does not return and removes them
        /// in one Remove(list) call. That call takes cartLock, so this method must not run while
        /// cartLock is held. Exceptions are only passed to InsightsHelper.Warn.
        /// </summary>
        private async Task RemoveInvalidCartItems(CartDetail cartDetail)
        {
            try
            {
                if (cartDetail != null)
                {
                    var itemsToRemove = new List<string>();
                    foreach (var item in cartDetail.GetAllLineItems())
                    {
                        var productId = item.ProductConfiguration.Product.Id;
                        var product = ProductService.Instance.GetProductByIdIfAvailable(productId);
                        if (product == null)
                        {
                            itemsToRemove.Add(item.CartLineId);
                        }
                    }

                    if (itemsToRemove.Count > 0)
                    {
                        await Remove(itemsToRemove);
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Returns the first line whose DlvPassProduct is set, or null.
        /// </summary>
        public LineItem GetDPLineItem(CartDetail cartDetail)
        {
            return (cartDetail.GetAllLineItems().FirstOrDefault(lineitem => lineitem.DlvPassProduct));
        }

        /// <summary>
        /// Scans sections in order and returns the first one that holds a DlvPassProduct line, or
        /// null when none does.
        /// </summary>
        public CartLineItemSection GetDPItemSection(List<CartLineItemSection> cartItemSections)
        {
            foreach (CartLineItemSection lineItemSection in cartItemSections)
            {
                foreach (CartLineItem lineitem in lineItemSection)
                {
                    if (lineitem.Item.DlvPassProduct)
                    {
                        return lineItemSection;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads only the cached snapshot, with no reload, and gives false before the first load.
        /// It checks the DlvPassApplied flag, not the line items.
        /// </summary>
        public bool IsDPPresentInCart()
        {
            return (_cachedCartDetail != null && _cachedCartDetail.DlvPassApplied);
        }
    }

    /// <summary>
    /// Updated covers plain reloads, promo codes, tips, donations and line updates; Deleted covers
    /// removals; Added covers both AddToCart overloads.
    /// </summary>
    public enum CartChangeType
    {
        Updated,
        Deleted,
        Added
    }
}
