/*
 * Binds a shopping cart to an Android ExpandableListView. Each entry of cart.CartItems becomes a
 * group, and the line items inside an entry become its child rows. Groups whose DepartmentName is
 * CartFooter, NonExpress, ExpressToggle or Subtotal are drawn as summary, banner, toggle or
 * subtotal views; any other name becomes a department header over product, coupon and substitute
 * rows. Taps on quantity, plus and minus feed editingQty and the editing position fields into
 * DoneEditing, which calls CartService and then rebinds through UpdateCart. Views taken from the
 * hosting activity let the adapter also drive the header totals, progress spinner and empty-cart
 * panels outside the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Talvador.Core;
using Talvador.Droid.Shared;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Square.Picasso;
using static Android.Views.ViewGroup;
using Button = Android.Widget.Button;
using LinearLayout = Android.Widget.LinearLayout;

namespace EvdeRio
{
    /// <summary>
    /// Group and child positions index straight into cart.CartItems, and the ids handed to the list
    /// are those same positions.
    /// </summary>
    public class CartAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Current cart model. UpdateCart replaces it, and every count, group type and row bind
        /// reads from it by position; GroupCount reports 0 while it or its CartItems is null, so no
        /// group is drawn until a cart is present.
        /// </summary>
        public CartViewModel cart;
        /// <summary>
        /// Totals model built from cart.CartDetail. It is rebuilt in the constructor, in UpdateCart
        /// and after a successful DoneEditing, and CartHelper.SetCartSummary reads it when the
        /// footer is bound.
        /// </summary>
        public CartSummaryViewModel cartSummary;
        /// <summary>
        /// Host activity. It is used to find the screen-level views, to inflate every group and row
        /// layout, and as the Picasso request tag.
        /// </summary>
        Activity context;
        /// <summary>
        /// One LayoutTransition shared by all rows. EditItem and DoneEditing attach it to a row so
        /// the quantity controls animate as they change, and GetChildView detaches it on every
        /// bind.
        /// </summary>
        LayoutTransition fadeTransition;
        /// <summary>
        /// Screen-level total views outside the list, found once in the constructor. cartSubTotal
        /// is null-checked before use, and fdrpricesubtotal is written only in the IsFDR branch
        /// that follows that check.
        /// </summary>
        TextView cartSubTotal, fdrpricesubtotal;
        RelativeLayout cartHeader;
        /// <summary>
        /// Screen-level panels that UpdateCart and Emptycart_Click switch between: the product list
        /// area and the empty-cart message.
        /// </summary>
        RelativeLayout emptyCartContainer, productcartcontainer;
        LinearLayout bottomButton;
        /// <summary>
        /// Set each time an ExpressToggle group view is inflated, so it points at the toggle from
        /// the most recent inflation.
        /// </summary>
        public ExpressToggleView expressToggleView;
        Button emptyCartStartShopping;
        /// <summary>
        /// Set by the owner of the adapter. UpdateCart invokes it instead of rebinding while
        /// isRemovedItem is true.
        /// </summary>
        public Action RefreshCart;
        /// <summary>
        /// Group and child position of the row whose quantity controls are open, or -1 in both for
        /// none. EditItem sets them. GetChildView clears both after binding any regular row, and
        /// DoneEditing clears them when it finishes.
        /// </summary>
        public int editingItemGroup, editingItemChild;
        /// <summary>
        /// Unsaved quantity text of the row being edited. DoneEditing compares it with the stored
        /// quantity formatted as 0.##: for example, '3' against a stored 3.00 means nothing changed
        /// and no request is sent.
        /// </summary>
        string editingQty;
        bool _editMode;
        /// <summary>
        /// While true, GetChildView does not reopen the quantity controls on the row recorded in
        /// editingItemGroup and editingItemChild.
        /// </summary>
        public bool EditMode { get { return _editMode; } set { _editMode = value; } }
        /// <summary>
        /// Set by IncreaseQty and DecreaseQty around their DoneEditing calls. DoneEditing picks its
        /// toast from them, and UpdateCart calls RefreshCart instead of rebinding while
        /// isRemovedItem is true.
        /// </summary>
        bool isAddedItem, isRemovedItem;
        /// <summary>
        /// True when the cart is shown from an order. The footer is then replaced by an empty
        /// LinearLayout, quantities are disabled, clipped coupons lose their header image, and the
        /// wine footer stays hidden.
        /// </summary>
        bool isCalledfromOrder;
        /// <summary>
        /// Wine footer views found in the most recently bound qualifying wine row. They are kept in
        /// fields so DoneEditing can refresh the wine subtotal and tax without a full rebind, and
        /// they stay null until such a row has been bound.
        /// </summary>
        LinearLayout wineFooter;
        TextView winesubtotal, winetax, wine_subtotal_text, wine_tax_text;
        /// <summary>
        /// Detail fetched by the last EditItem call. IncreaseQty and DecreaseQty read it to decide
        /// whether to open the product page instead of changing the count, so it reflects the last
        /// row tapped.
        /// </summary>
        private ProductDetail productDetail;
        /// <summary>
        /// When this view is visible, the next EditItem call only hides it and opens nothing.
        /// </summary>
        public TextView PreviousButton { get; set; }
        /// <summary>
        /// Row whose controls EditItem opened last. The next EditItem call closes it first if its
        /// plus button is still visible.
        /// </summary>
        public CartViewHolder PreviousHolder { get; set; }
        AppCompatActivity compatContext;
        ProgressBar cart_progress;
        public bool showManualDivider;
        public bool disableAddToCart;
        /// <summary>
        /// The activity passed as compatContext, viewed through OnDeliveryPassClickListener.
        /// deliveryPass_Click calls it.
        /// </summary>
        OnDeliveryPassClickListener deliveryPassListener;

        /// <summary>
        /// The views it manages are looked up in the activity's current layout, so the activity
        /// must have its content view set before this runs. All steps share one try block: an
        /// exception skips the remaining assignments and is only logged.
        /// </summary>
        public CartAdapter(CartViewModel cart, Activity context, bool isCalledfromOrder = false, AppCompatActivity compatContext = null)
        {
            try
            {
                this.cart = cart;
                this.cartSummary = new CartSummaryViewModel(cart.CartDetail, false);
                this.context = context;
                // -1 in both positions means that no row is being edited.
                editingItemGroup = -1;
                editingItemChild = -1;
                cartSubTotal = context.FindViewById<TextView>(Resource.Id.cart_itemscount_subtotal);
                cartHeader = context.FindViewById<RelativeLayout>(Resource.Id.cartheader);
                bottomButton = context.FindViewById<LinearLayout>(Resource.Id.cart_button);
                emptyCartContainer = context.FindViewById<RelativeLayout>(Resource.Id.emptycartcontainer);
                productcartcontainer = context.FindViewById<RelativeLayout>(Resource.Id.product_container);
                emptyCartStartShopping = context.FindViewById<Button>(Resource.Id.emptycart_start_shopping);
                cart_progress = context.FindViewById<ProgressBar>(Resource.Id.cart_progress);
                // ChangeAppearing animates sibling views as they shift while a child appears,
                // which is what happens when the plus, minus and quick-add views become visible.
                fadeTransition = new LayoutTransition();
                fadeTransition.EnableTransitionType(LayoutTransitionType.ChangeAppearing);
                this.isCalledfromOrder = isCalledfromOrder;
                this.compatContext = compatContext;
                fdrpricesubtotal = context.FindViewById<TextView>(Resource.Id.fdr_subtotal_price);
                // This is a direct cast. A compatContext that does not implement the interface
                // throws InvalidCastException, which the catch logs. Because it is the last step,
                // only this field is affected.
                deliveryPassListener = (OnDeliveryPassClickListener)compatContext;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Rebinds the adapter to a freshly fetched cart. If the last DecreaseQty removed a line,
        /// control passes to RefreshCart and the argument is ignored. Otherwise the pseudo-groups
        /// are added, the cart and summary are stored, the header totals or empty panels are
        /// updated, and the list is notified.
        /// </summary>
        public void UpdateCart(CartViewModel cart)
        {
            if (isRemovedItem)
                RefreshCart?.Invoke();
            else
            {
                // These HelperMethods calls return the cart with extra groups whose DepartmentName
                // matches GroupKinds. They are added before the cart is stored, so GroupCount and
                // GetGroupType already see them.
                cart = HelperMethods.AddFooterItem(cart);
                // The header group is added only when the detail reports remaining line items. A
                // null anywhere in the chain makes the lifted comparison false, so no header is
                // added.
                if (cart.CartDetail?.RemainingLineItems?.LineItems?.Count > 0)
                    cart = HelperMethods.AddHeaderItem(cart);

                // The express toggle group is offered only when the user is express-eligible and
                // no existing order is being modified.
                if (ExpressService.Instance.ExpressEligible && !OrderService.Instance.InModifyMode)
                    cart = HelperMethods.AddExpressToggle(cart);
                
                this.cart = cart;
                cartSummary = new CartSummaryViewModel(cart.CartDetail, false);
                // If at least one group exists, the header text is refreshed. If the list is
                // empty, the product area is hidden and both the empty-cart panel and the
                // start-shopping button are shown.
                if (this.cart != null && this.cart.CartItems.Count > 0)
                {
                    if (cartSubTotal != null)
                    {
                        // The IsFDR layout splits the item count and the subtotal across two
                        // views; the other layout shows both in one line.
                        if (BusinessPlatform.IsFDR)
                        {
                            cartSubTotal.Text = GetItemTotalCount(this.cart);
                            fdrpricesubtotal.Text = GetItemSubTotal(this.cart);
                        }
                        else
                        {
                           cartSubTotal.Text = GetItemsCountAndSubTotal(this.cart);
                        }
                    }
                }
                else
                {
                    productcartcontainer.Visibility = ViewStates.Gone;
                    emptyCartStartShopping.Visibility = ViewStates.Visible;
                    emptyCartContainer.Visibility = ViewStates.Visible;

                }
                NotifyDataSetChanged();
            }
        }
        /// <summary>
        /// Sums every line's quantity across all groups and formats OrderSubtotal as currency in
        /// the current culture. Example: quantities 2 and 1.5 sum to 3.5, and Convert.ToInt16
        /// rounds half to even to give 4, producing '4 ITEMS  SUBTOTAL: $12.00' under en-US. A
        /// total above 32767 throws OverflowException.
        /// </summary>
        string GetItemsCountAndSubTotal(CartViewModel cart)
        {
            return Convert.ToInt16(cart.CartItems.Sum(a => a.Sum(b => b.Item.ProductConfiguration.Quantity))).ToString() + " ITEMS  SUBTOTAL: " + string.Format("{0:C}", cart.CartSummaryViewModel.OrderSubtotal);
        }
        /// <summary>
        /// Uses the same rounded total as above, so 2.5 becomes '2 items' and 3.5 becomes '4 items'
        /// under round-half-to-even.
        /// </summary>
        string GetItemTotalCount(CartViewModel cart)
        {
            return Convert.ToInt16(cart.CartItems.Sum(a => a.Sum(b => b.Item.ProductConfiguration.Quantity))).ToString() + " items";
        }
        /// <summary>
        /// Reads the subtotal from the cart's own CartSummaryViewModel, not from the cartSummary
        /// field.
        /// </summary>
        string GetItemSubTotal(CartViewModel cart)
        {
            return "Subtotal: " + string.Format("{0:C}", cart.CartSummaryViewModel.OrderSubtotal);
        }

        /// <summary>
        /// No item object is handed to the list. Group and child views read cart.CartItems by
        /// position instead.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        /// <summary>
        /// With HasStableIds true, the list treats equal ids as the same item across data changes.
        /// Since ids are positions, a line that moves to another position counts as a different
        /// item.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        /// <summary>
        /// Pseudo-groups are counted the same way as departments. GetChildView then returns the
        /// recycled view unchanged for CartFooter and NonExpress children.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            // A null group counts as empty. A position past the end of CartItems still throws.
            if (cart == null || cart.CartItems == null || cart.CartItems[groupPosition] == null)
                return 0;
            return cart.CartItems[groupPosition].Count;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Each kind of group gets its own view type: 0 for a department header, then one for each
        /// pseudo-group in GroupKinds. A recycled group view so only comes back to a group of its
        /// own kind, which keeps a footer or banner layout from being reused for a department
        /// header. The count is fixed, as the list reads it once when the adapter is set.
        /// </summary>
        static readonly string[] GroupKinds = { "CartFooter", "NonExpress", "ExpressToggle", "Subtotal" };

        /// <summary>
        /// One more than GroupKinds because type 0 is reserved for department headers.
        /// </summary>
        public override int GroupTypeCount
        {
            get
            {
                return GroupKinds.Length + 1;
            }
        }

        /// <summary>
        /// IndexOf returns -1 for a name not in GroupKinds, so any department name maps to type 0.
        /// For example, 'CartFooter' maps to 1 and 'Subtotal' maps to 4.
        /// </summary>
        public override int GetGroupType(int groupPosition)
        {
            return Array.IndexOf(GroupKinds, cart.CartItems[groupPosition].DepartmentName) + 1;
        }

        public override int GroupCount
        {
            get
            {
                if (cart == null || cart.CartItems == null)
                    return 0;
                return cart.CartItems.Count;
            }
        }

        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Chooses a layout by the group's DepartmentName: summary footer, non-express banner,
        /// express toggle, affiliate subtotal or department header. Footer and banner holders are
        /// cached in the view Tag, so a recycled view skips inflation and only rebinds data. Any
        /// exception is logged and the view is returned in whatever state it reached.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            View view = convertView;
            try
            {
                // The summary footer is built once per inflation and then refreshed from
                // cartSummary on each bind.
                if (cart.CartItems[groupPosition].DepartmentName == "CartFooter")//cart footer
                {
                    CartSummaryHolder holder;
                    // A view without a Tag is treated as new. This also covers a recycled view
                    // that came from a branch that never sets a Tag.
                    if (view == null || view.Tag == null)
                    {
                        holder = new CartSummaryHolder();

                        if (BusinessPlatform.IsFDR)
                        {
                            view = context.LayoutInflater.Inflate(Resource.Layout.CartSummaryTemplate, null);

                        }
                        else
                        {
                            view = context.LayoutInflater.Inflate(Resource.Layout.CartSummaryTemplate_b, null);
                        }
                        RelativeLayout promocontainer = view.FindViewById<RelativeLayout>(Resource.Id.promocontainer);
                        RelativeLayout subtotalcontainer = view.FindViewById<RelativeLayout>(Resource.Id.subtotalcontainer);
                        RelativeLayout tipcontainer = view.FindViewById<RelativeLayout>(Resource.Id.tipcontainer);
                        RelativeLayout savingscontainer = view.FindViewById<RelativeLayout>(Resource.Id.savingscontainer);
                        TextView fine_print_expire = view.FindViewById<TextView>(Resource.Id.txt_deliverypass_expire);
                        TextView totalLabel = view.FindViewById<TextView>(Resource.Id.total_label);
                        var delivery_pass_container = view.FindViewById<RelativeLayout>(Resource.Id.delivery_pass_container);
                        // The delivery pass container starts hidden every time the footer is
                        // inflated.
                        delivery_pass_container.Visibility = ViewStates.Gone;
                        var emptyCartImg1 = view.FindViewById<ImageView>(Resource.Id.emptyCart);
                        emptyCartImg1.ContentDescription = "Empty Cart";
                        // The IsFDR layout shows the promo, subtotal, tip and savings rows and the
                        // remove-all image; the other layout hides all of them and the delivery
                        // pass fine print.
                        if (BusinessPlatform.IsFDR)
                        {
                            promocontainer.Visibility = ViewStates.Visible;
                            subtotalcontainer.Visibility = ViewStates.Visible;
                            tipcontainer.Visibility = ViewStates.Visible;
                            savingscontainer.Visibility = ViewStates.Visible;
                            emptyCartImg1.Visibility = ViewStates.Visible;
                            // A cart holding only a delivery pass hides the subtotal and tip rows
                            // and relabels the total as an estimate.
                            if (cart.CartDetail.DeliveryPassCartOnly)
                            {
                                subtotalcontainer.Visibility = ViewStates.Gone;
                                tipcontainer.Visibility = ViewStates.Gone;
                                totalLabel.Text = "Estimated Total:";
                            }

                            // Handlers on the footer's own views are attached only on inflation,
                            // so a recycled footer keeps its existing handler.
                            emptyCartImg1.Click += Emptycart_Click;
                            // Starts the asynchronous label setup without waiting for it. The fine
                            // print is updated after this view has been returned to the list.
                            SetDeliveryPassLabel(fine_print_expire);
                        }
                        else
                        {
                            promocontainer.Visibility = ViewStates.Gone;
                            subtotalcontainer.Visibility = ViewStates.Gone;
                            tipcontainer.Visibility = ViewStates.Gone;
                            savingscontainer.Visibility = ViewStates.Gone;
                            emptyCartImg1.Visibility = ViewStates.Gone;
                            fine_print_expire.Visibility = ViewStates.Gone; 
                        }



                        // CartHelper stores the summary's subviews in the holder so that later
                        // binds reuse them without looking them up again.
                        CartHelper.SetCartSummaryViews(holder, view);
                        var summaryInfoText = view.FindViewById<TextView>(Resource.Id.txt_summaryinfo);
                        // The ᵀ and ₫ marks match the suffixes that SetLegendIndicator appends to
                        // row subtotals.
                        summaryInfoText.Text = "ᵀ = TAXABLE ITEM\n" +
                            "₫ = STATE BOTTLE DEPOSIT\n" +
                            "❊ = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE";
                        // Screen readers get this spelled-out text instead of the symbol
                        // characters.
                        summaryInfoText.ContentDescription = "T = TAXABLE ITEM\ndyet = STATE BOTTLE DEPOSIT\n* = AT TIME OF DELIVERY WE ASSEMBLE YOUR ORDER AND WEIGH EACH ITEM TO DETERMINE ITS FINAL PRICE";
                        // The start-shopping button belongs to the activity layout, not to this
                        // footer, so it is null when the layout lacks it.
                        if(emptyCartStartShopping != null)
                        {
                            emptyCartStartShopping.Click += async (sender, e) =>
                            {
                                FormsHelper.SwitchToTab(GlobalTabSection.Shop);
                            };
                        }
                            
                        view.Tag = holder;
                    }
                    else
                    {
                         holder = view.Tag as CartSummaryHolder;
                    }
                    // From an order, the footer that was just bound is discarded and an empty,
                    // untagged LinearLayout is returned. A later recycle of that view inflates a
                    // new footer again.
                    if (!isCalledfromOrder)
                    {
                        CartHelper.SetCartSummary(holder, cartSummary);
                    }
                    else
                    {
                        view = new LinearLayout(context);
                    }
                }
                else if (cart.CartItems[groupPosition].DepartmentName == "NonExpress")
                {
                    // Banner contents are recomputed from the whole cart on every bind, not only
                    // on inflation.
                    NonExpressCartHolder holder;
                    if (view == null || view.Tag == null)
                    {
                        holder = new NonExpressCartHolder();
                        view = context.LayoutInflater.Inflate(Resource.Layout.NonExpressBanner, null);
                        CartHelper.SetNonExpressCartViews(holder, view, context);
                        view.Tag = holder;
                    }
                    else
                    {
                        holder = view.Tag as NonExpressCartHolder;
                    }
                    CartHelper.SetNonExpressCart(holder,cart,context);
                }
                else if(cart.CartItems[groupPosition].DepartmentName == "ExpressToggle")
                {
                    // This view is never given a Tag, so the check passes on every bind. A new
                    // toggle is inflated each time and replaces expressToggleView.
                    if (view == null || view.Tag == null)
                    {
                        view = context.LayoutInflater.Inflate(Resource.Layout.CartExpressToggle, null);
                        expressToggleView = view.FindViewById<ExpressToggleView>(Resource.Id.cart_express);
                    }
                }
                else if (cart.CartItems[groupPosition].DepartmentName == "Subtotal")
                {
                    // Only the null case inflates; a non-null view is assumed to already be this
                    // subtotal layout, which the view type of its own kind provides.
                    if (view == null)
                    {
                        view = context.LayoutInflater.Inflate(Resource.Layout.CartSubTotalTemplate, null);
                    }
                    // Only the first affiliate's subtotal is shown. An empty Affiliates list
                    // throws at the index, and the catch logs it.
                    var subtotallabel = view.FindViewById<TextView>(Resource.Id.affiliate_subtotal_label);
                    var subtotalprice = view.FindViewById<TextView>(Resource.Id.affiliate_subtotal_price);
                    subtotallabel.Typeface = FontHelper.SecondaryTypeface;
                    subtotalprice.Typeface = FontHelper.NewslabBold;
                    subtotalprice.Text = string.Format("{0:C}", cart.CartDetail.Affiliates[0]?.Subtotal);
                }
                else//end cart footer
                {
                    // A non-null convertView is reused as it is; its group type of 0 guarantees it
                    // is a department header layout.
                    if (view == null)
                    {
                        view = context.LayoutInflater.Inflate(Resource.Layout.cart_departmentgroup, null);
                    }
                    TextView cart_section_becomesale = view.FindViewById<TextView>(Resource.Id.txt_cart_section);
                    if (cart_section_becomesale != null)
                    {
                        // IsFDR headers get a serif font, header color, mixed case, 14sp text and
                        // an overlay background; other headers only change the font.
                        if (BusinessPlatform.IsFDR)
                        {
                            cart_section_becomesale.Typeface = FontHelper.Newslab;
                            cart_section_becomesale.SetTextColor(HelperMethods.GetColor(Resource.Color.cartheader_text, context));
                            cart_section_becomesale.SetAllCaps(false);
                            cart_section_becomesale.SetTextSize(Android.Util.ComplexUnitType.Sp, 14);
                            view.SetBackgroundColor(HelperMethods.GetColor(Resource.Color.basilOverlay, context));
                        }
                        else
                        {
                            cart_section_becomesale.Typeface = FontHelper.PrimaryTypeface;
                        }

                        // The header shows the department name itself. The next step expands the
                        // group as it is drawn, so its product rows appear without a tap.
                        cart_section_becomesale.Text = cart.CartItems[groupPosition].DepartmentName;
                    }

                    ((ExpandableListView)parent).ExpandGroup(groupPosition);
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return view;
        }

        /// <summary>
        /// Decides whether the fine print is a tappable link to the delivery pass screen or plain,
        /// non-clickable text showing the delivery charge description. It runs after GetGroupView
        /// has returned.
        /// </summary>
        private async void SetDeliveryPassLabel(View view)
        {
            var cartDetail = await CartService.Instance.GetCartDetailCached(false);

            if (cartDetail != null)
            {
                // The address is looked up from the service's cached detail, and only when a
                // delivery address id is set; otherwise it stays null.
                var deliveryAddress = CartService.Instance._cachedCartDetail.DeliveryAddressId.HasValue
                    ? await AddressService.Instance.GetAddress(CartService.Instance._cachedCartDetail.DeliveryAddressId.Value)
                    : null;
                // A pre-reservation address forces the plain-text form.
                var needAmendDesc = deliveryAddress != null && deliveryAddress.AddressType == AddressType.PreReservationAddress;

                // The link is offered only when no pass is applied, the timeslot matched, and the
                // address needs no amendment. Otherwise the charge description replaces the text.
                if (!cartDetail.DlvPassApplied && !cartDetail.DlvPassTimeslotNotMatched && cartDetail != null && !needAmendDesc)
                {
                    // The spoken label gets 'Link' appended so that it announces the text as
                    // tappable.
                    view.ContentDescription = ((TextView)view).Text + "Link";
                    view.Visibility = ViewStates.Visible;
                    view.Click += deliveryPass_Click;
                }
                else
                {
                    var deliveryPassText = view as TextView;
                    deliveryPassText.Visibility = ViewStates.Visible;
                    deliveryPassText.Clickable = false;
                    deliveryPassText.Text = cartSummary.DeliveryChargeDescription;
                }
            }
        }

        /// <summary>
        /// Free-trial eligibility decides the call: eligible carts use the default for loadDPPLans,
        /// and all other carts pass true.
        /// </summary>
        private void deliveryPass_Click(object sender, EventArgs e)
        {
            AnalyticsService.TrackDeliveryPassLinkClick();
            if (CartService.Instance._cachedCartDetail.DpFreeTrialEligible)
            deliveryPassListener.OnDeliveryPassClick(Resource.Id.context_container);
            else
            deliveryPassListener.OnDeliveryPassClick(Resource.Id.context_container, true);
        }

        /// <summary>
        /// Asks for confirmation, then removes every line through CartService.RemoveAll. On error,
        /// the spinner hides and a generic toast appears, with the list unchanged. On success, the
        /// empty panels appear and the list is notified, while the cart field itself is not
        /// replaced.
        /// </summary>
        private async void Emptycart_Click(object sender, EventArgs e)
        {
            var response = await AlertHelper.ShowAlert("Remove All", "Are you sure you want to remove all items?", "Confirm", "Cancel").ClickedButtonTask;
            // Any button text other than 'Cancel' goes ahead with the removal.
            if (response == "Cancel")
                return;

            cart_progress.Visibility = ViewStates.Visible;
            var Result = await CartService.Instance.RemoveAll();
            if (Result.HasErrors)
            {
                cart_progress.Visibility = ViewStates.Gone;
                Toast.MakeText(Android.App.Application.Context, Resource.String.general_error, ToastLength.Short).Show();
                return;
            }
            cart_progress.Visibility = ViewStates.Gone;
            productcartcontainer.Visibility = ViewStates.Gone;
            emptyCartStartShopping.Visibility = ViewStates.Visible;
            emptyCartContainer.Visibility = ViewStates.Visible;
            // The announcement is made through the start-shopping button because it has just
            // become visible.
            emptyCartStartShopping.AnnounceForAccessibility("All items removed from cart.");
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Binds one product row. CartFooter and NonExpress groups return the recycled view as it
        /// is. Every other row shows either a substitute or a regular line with its coupon, prices,
        /// quantity, wine footer and availability. Exceptions are logged and convertView is
        /// returned in whatever state it reached.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            CartViewHolder holder;
            try
            {
                //CART FOOTER
                if (cart.CartItems[groupPosition].DepartmentName == "CartFooter"
                    || cart.CartItems[groupPosition].DepartmentName == "NonExpress"
                    )
                {
                    // These groups have no product rows of their own to draw, so convertView comes
                    // back untouched.
                    return convertView;
                }
                var itemGroup = cart.CartItems[groupPosition];
                var cartLineItem = itemGroup[childPosition];
                var item = cartLineItem.Item;

                // Click handlers are attached once, on inflation, and close over this holder. A
                // recycled row therefore keeps using its own holder. The groupPosition and
                // childPosition captured for EditItem stay those of the row's first bind.
                if (convertView == null)
                {
                    holder = new CartViewHolder();

                    if (BusinessPlatform.IsFDR)
                    {
                        convertView = context.LayoutInflater.Inflate(Resource.Layout.cart_itemtemplate, null);
                    }
                    else
                    {                        
                        convertView = context.LayoutInflater.Inflate(Resource.Layout.cart_itemtemplate_b, null);
                    }
                    holder.RowLayout = convertView as LinearLayout;
                    holder.DeleteButton = convertView.FindViewById<TextView>(Resource.Id.cart_item_delete);
                    holder.ProductName = convertView.FindViewById<TextView>(Resource.Id.cart_item_name);
                    holder.ProductQty = convertView.FindViewById<TextView>(Resource.Id.cart_item_qty);
                    holder.ProductSubtotal = convertView.FindViewById<TextView>(Resource.Id.cart_item_subtotal);
                    holder.ProductImage = convertView.FindViewById<ImageView>(Resource.Id.cart_item_img);
                    holder.Minus = convertView.FindViewById<TextView>(Resource.Id.cart_item_minus);
                    holder.Plus = convertView.FindViewById<TextView>(Resource.Id.cart_item_plus);
                    holder.BrandName = convertView.FindViewById<TextView>(Resource.Id.cart_productbrand);
                    holder.ProductUnitDesc = convertView.FindViewById<TextView>(Resource.Id.cart_item_price);
                    holder.ProductUnitPrice = convertView.FindViewById<TextView>(Resource.Id.cart_item_unit_price);
                    holder.ProductPrice = convertView.FindViewById<TextView>(Resource.Id.cart_item_price_per);
                    holder.ProductBasePrice = convertView.FindViewById<TextView>(Resource.Id.cart_item_base_text);
                    holder.ScalePriceDescText = convertView.FindViewById<TextView>(Resource.Id.txt_scale_price_desc);
                    holder.ProductDataLayout = convertView.FindViewById<LinearLayout>(Resource.Id.cart_item_data);
                    holder.QuickAddQuantity = convertView.FindViewById<TextView>(Resource.Id.cart_item_minicart_qty);
                    holder.QuickAddProgress = convertView.FindViewById<ProgressBar>(Resource.Id.cart_item_progress);
                    holder.UnavailableView = convertView.FindViewById<LinearLayout>(Resource.Id.unavailableView);
                    holder.CouponHeaderSection = convertView.FindViewById<RelativeLayout>(Resource.Id.couponHeaderSection);
                    holder.CouponBodySection = convertView.FindViewById<LinearLayout>(Resource.Id.couponBodySection);
                    holder.CouponHeaderImage = convertView.FindViewById<ImageView>(Resource.Id.couponHeaderImage);
                    holder.CouponExpand = convertView.FindViewById<ImageView>(Resource.Id.couponExpand);
                    holder.CouponCollapse = convertView.FindViewById<ImageView>(Resource.Id.couponCollapse);
                    holder.CouponBodyDesc = convertView.FindViewById<TextView>(Resource.Id.couponBodyDescription);
                    holder.CouponExpiryDate = convertView.FindViewById<TextView>(Resource.Id.couponBodyExpiryDate);
                    holder.CouponTapToSave = convertView.FindViewById<TextView>(Resource.Id.taptoSave);
                    holder.SaveCouponAmount = convertView.FindViewById<TextView>(Resource.Id.couponBodySaveAmount);
                    holder.MainItemViewholder = convertView.FindViewById<RelativeLayout>(Resource.Id.MainItemViewholder);
                    holder.CartProductQuickAddSection = convertView.FindViewById<LinearLayout>(Resource.Id.CartProductQuickAddSection);
                    holder.ReplaceableRowItemView = convertView.FindViewById<View>(Resource.Id.replaceableRowItemView);
                    holder.MainListContainer = convertView.FindViewById<RelativeLayout>(Resource.Id.mainListContainer);
                    holder.ItemDivider = convertView.FindViewById(Resource.Id.item_divider);
                    
                    

                    // disableAddToCart is read only here, so changing it later does not affect
                    // rows that have already been inflated.
                    if (!disableAddToCart)
                    {
                        holder.ProductQty.Click += (sender, e) => {
                            EditItem(sender, e, holder, groupPosition, childPosition);
                        };
                    }

                    // Tapping the subtotal commits whatever quantity the row currently shows.
                    holder.ProductSubtotal.Click += (sender, e) => {
                        DoneEditing(sender, e, holder);
                    };
                    holder.Plus.Click += (sender, e) => {
                        IncreaseQty(sender, e, holder);
                    };
                    holder.Minus.Click += (sender, e) => {
                        DecreaseQty(sender, e, holder);
                    };
                    holder.CouponTapToSave.Click += (sender, e) => {
                        SaveCoupon(holder);
                    };
                    holder.CouponHeaderSection.Click += (sender, e) =>
                    {
                        CouponHeaderClick(holder);
                    };

                    convertView.Tag = holder;
                    holder.Plus.ContentDescription = "Increase Quantity";
                    holder.Minus.ContentDescription = "Decrease Quantity";
                }
                else
                {
                    holder = convertView.Tag as CartViewHolder;
                }

                // Fonts are set again on every bind because a recycled row may come from the other
                // platform branch.
                holder.ProductUnitDesc.Typeface = FontHelper.SecondaryTypeface;
                holder.ProductUnitPrice.Typeface = FontHelper.SecondaryTypeface;
                holder.ProductBasePrice.Typeface = FontHelper.SecondaryTypeface;
                holder.ScalePriceDescText.Typeface = FontHelper.SecondaryTypeface;
                if (BusinessPlatform.IsFDR)
                {
                    holder.ProductQty.Typeface = FontHelper.NewslabBold;
                    holder.ProductSubtotal.Typeface = FontHelper.NewslabBold;
                    holder.ProductPrice.Typeface = FontHelper.Newslab;
                }
                else
                {
                    holder.ProductQty.Typeface = FontHelper.SecondaryTypeface;
                    holder.ProductSubtotal.SetTypeface(FontHelper.SecondaryTypeface, Android.Graphics.TypefaceStyle.Bold);
                }


                // Every click handler reads holder.lineItem, so the handlers act on the line this
                // recycled row shows now.
                holder.lineItem = item;

                // A substitution line hides the regular layout and fills ReplaceableRowItemView
                // instead. None of the regular branch below runs, so the quantity, wine footer and
                // editing position keep their earlier state.
                if (cartLineItem.IsSubstitutionItem == true)
                {
                    holder.ReplaceableRowItemView.Visibility = ViewStates.Visible;
                    LoadSubstituteItems(holder.ReplaceableRowItemView, cartLineItem);

                    holder.MainListContainer.Visibility = ViewStates.Gone;
                    if (showManualDivider)
                        holder.ItemDivider.Visibility = ViewStates.Gone;
                    
                }
                else
                {
                    
                    if (showManualDivider)
                        holder.ItemDivider.Visibility = ViewStates.Visible;

                    holder.ReplaceableRowItemView.Visibility = ViewStates.Gone;
                    holder.MainListContainer.Visibility = ViewStates.Visible;

                    // An unclipped coupon shows the tap-to-save prompt and the open body with the
                    // green icon. A clipped coupon hides the prompt and shows the gray icon, or
                    // hides the icon entirely when shown from an order.
                    if (holder.lineItem.ProductConfiguration.CachedProduct.Coupon != null)
                    {
                        //Coupon
                        holder.CouponHeaderSection.Visibility = ViewStates.Visible;
                        holder.CouponBodyDesc.Text = holder.lineItem.ProductConfiguration.CachedProduct.Coupon.Details;
                        holder.CouponExpiryDate.Text = holder.lineItem.ProductConfiguration.CachedProduct.Coupon.ExpirationDate;
                        holder.SaveCouponAmount.Text = holder.lineItem.ProductConfiguration.CachedProduct.Coupon.Desc;
                        if (!holder.lineItem.ProductConfiguration.CachedProduct.Coupon.Clipped)
                        {
                            holder.CouponTapToSave.Visibility = ViewStates.Visible;
                            holder.CouponBodySection.Visibility = ViewStates.Visible;
                            holder.CouponHeaderImage.SetImageResource(Resource.Drawable.couponGreen);
                        }
                        else
                        {
                            if (isCalledfromOrder)
                            {
                                holder.CouponTapToSave.Visibility = ViewStates.Gone;
                                holder.CouponHeaderImage.Visibility = ViewStates.Gone;
                            }
                                
                            else
                            {
                                holder.CouponTapToSave.Visibility = ViewStates.Gone;
                                holder.CouponHeaderImage.SetImageResource(Resource.Drawable.couponGray);
                            }
                               

                        } 
                    }

                    // Without a coupon, the header is hidden and any body left open by a recycled
                    // row is collapsed.
                    if (holder.lineItem.ProductConfiguration.CachedProduct.Coupon == null)
                    {
                        holder.CouponHeaderSection.Visibility = ViewStates.Gone;
                        if (holder.CouponBodySection.Visibility == ViewStates.Visible)
                            holder.CouponBodySection.Visibility = ViewStates.Gone;
                    }

                    holder.CouponBodyDesc.Typeface = FontHelper.SecondaryTypeface;
                    holder.CouponExpiryDate.Typeface = FontHelper.PrimaryTypeface;
                    holder.SaveCouponAmount.Typeface = FontHelper.PrimaryTypeface;

                    holder.ProductName.Typeface = FontHelper.SecondaryTypeface;
                    holder.ProductName.Text = holder.lineItem.ProductConfiguration.CachedProduct.ProductName;
                    holder.BrandName.Text = holder.lineItem.ProductConfiguration.CachedProduct.BrandName;
                    holder.BrandName.Typeface = FontHelper.SecondaryTypeface;



                    // Empty brand or product names hide their views so that they leave no blank
                    // line.
                    if (string.IsNullOrEmpty(holder.lineItem.ProductConfiguration.CachedProduct.BrandName))
                    {
                        holder.BrandName.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.BrandName.Visibility = ViewStates.Visible;
                    }

                    if (string.IsNullOrEmpty(holder.lineItem.ProductConfiguration.CachedProduct.ProductName))
                    {
                        holder.ProductName.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.ProductName.Visibility = ViewStates.Visible;
                    }

                    // A configuration description, when set, takes precedence over the product's
                    // sales unit description.
                    if (holder.lineItem.ProductConfiguration.ConfigurationDescription != null)
                    {
                        holder.ProductUnitDesc.Text = holder.lineItem.ProductConfiguration.ConfigurationDescription;
                    }
                    else
                    {
                        holder.ProductUnitDesc.Text = holder.lineItem.ProductConfiguration.CachedProduct.SalesUnitDesc;
                    }

                    // The unit price text is wrapped in parentheses; for example, '$2.99/lb'
                    // becomes '($2.99/lb)'. When the text is empty, the view keeps its previous
                    // text.
                    if (holder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText != null && holder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText != "")
                    {
                        holder.ProductUnitPrice.Text = $"({holder.lineItem.ProductConfiguration.CachedProduct.UnitPriceText})";
                    }

                    // A CurrentPrice of exactly 0 yields 'FREE'. That value is checked near the
                    // end of the bind and then replaces the price text and color.
                    var itemCurrentPrice = (holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice == 0) ? "FREE" :
                        String.Format("{0:$0.00}", holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice);
                    // The price shown comes from the line item's UnitPrice text, not from
                    // CurrentPrice.
                    holder.ProductPrice.Text = holder.lineItem.UnitPrice;

                    if (BusinessPlatform.IsFDR)
                    {
                        // A sale, where both prices are set and CurrentPrice is below BasePrice,
                        // shows BasePriceText struck through. For example, 2.49 against 2.99 shows
                        // both prices, with the current price in the sale color.
                        if (holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice < holder.lineItem.ProductConfiguration.CachedProduct.BasePrice
                        && holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice != null && holder.lineItem.ProductConfiguration.CachedProduct.BasePrice != null)
                        {
                            holder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.cart_item_price, context));

                            holder.ProductBasePrice.Text = holder.lineItem.ProductConfiguration.CachedProduct.BasePriceText;
                            holder.ProductBasePrice.Visibility = ViewStates.Visible;
                            holder.ProductBasePrice.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                        }
                        else {
                            holder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.cart_item_unitPrice, context));
                            holder.ProductBasePrice.Visibility = ViewStates.Gone;
                        }
                        // A sales unit on the SKU adds its scale price description under the
                        // price.
                        if (holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo != null && holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != "" && holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != null)
                        {
                            holder.ScalePriceDescText.Visibility = ViewStates.Visible;
                            holder.ScalePriceDescText.Text = holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.ScalePriceDesc;                            
                        }                        
                    }
                    else
                    {
                        // Outside IsFDR, a sale takes precedence over the scale price description.
                        // When neither applies, both texts keep whatever a recycled row left in
                        // them.
                        if (holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice < holder.lineItem.ProductConfiguration.CachedProduct.BasePrice
                        && holder.lineItem.ProductConfiguration.CachedProduct.CurrentPrice != null
                        && holder.lineItem.ProductConfiguration.CachedProduct.BasePrice != null)
                        {
                            holder.ProductBasePrice.Text = holder.lineItem.ProductConfiguration.CachedProduct.BasePriceText;
                            holder.ScalePriceDescText.Text = "";
                            holder.ScalePriceDescText.Visibility = ViewStates.Gone;
                            holder.ProductBasePrice.Visibility = ViewStates.Visible;
                            
                        }
                        else if (holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo != null && holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != "" && holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.SalesUnit != null)
                        {
                            holder.ProductBasePrice.Text = "";
                            holder.ScalePriceDescText.Text = holder.lineItem.ProductConfiguration.CachedProduct.SkuInfo.ScalePriceDesc;
                            holder.ScalePriceDescText.Visibility = ViewStates.Visible;
                            holder.ProductBasePrice.Visibility = ViewStates.Gone;
                        }                     
                       
                        // The strike-through flag is always set here, but it only shows when the
                        // base price view is visible.
                        holder.ProductBasePrice.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
                    }

                    // Detaches any fade transition left by editing so that rebinding does not
                    // animate.
                    holder.RowLayout.LayoutTransition = null;

                    if (_editMode)
                    {
                        holder.ProductDataLayout.LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 6f);
                    }
                    else
                    {
                        holder.ProductDataLayout.LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 6f);
                    }

                    string quantity;
                    // Only the row recorded as editing gets its controls back, showing the unsaved
                    // editingQty instead of the stored quantity. The reset further down clears the
                    // position, so only the first rebind after an edit shows the unsaved value.
                    if (editingItemGroup == groupPosition && editingItemChild == childPosition && !_editMode)
                    {
                        ShowControls(holder);
                        quantity = editingQty;
                    }
                    else
                    {
                        // The 0.## format drops trailing zeros: 2.00 shows '2' and 1.50 shows
                        // '1.5'.
                        quantity = String.Format("{0:0.##}", holder.lineItem.ProductConfiguration.Quantity);
                    }
                    holder.ProductQty.Text = quantity;
                    holder.ProductQty.ContentDescription = quantity + holder.ProductName.Text;
                    // Only the exact text '1' gets the delete look on the minus button, and its Id
                    // is set to the cart_delete string resource id; '1.5' keeps the minus look.
                    if (quantity == "1")
                    {
                        holder.Minus.SetBackgroundResource(Resource.Drawable.cart_delete_inactive);
                        holder.Minus.Id = Resource.String.cart_delete;
                    }
                    else
                    {
                        holder.Minus.SetBackgroundResource(Resource.Drawable.cart_minus);
                    }
                    // The availability check near the end of the bind sets Enabled again, so it
                    // takes precedence over this setting.
                    if(isCalledfromOrder)
                    {
                        holder.ProductQty.Enabled = false;
                    }
                    else
                    {
                        holder.ProductQty.Enabled = true;
                    }
                    // Writes the subtotal text with its estimate, tax or deposit mark.
                    SetLegendIndicator(holder);

                    // A substituted line shows a zero subtotal, overwriting the text just written.
                    if (cartLineItem.WasSubstituted)
                    {
                        holder.ProductSubtotal.Text = "$0.00";
                    }

                    // Picasso loads the image asynchronously and tags the request with the
                    // activity, so requests can be paused or cancelled by that tag.
                    Picasso.With(context)
                        .Load(holder.lineItem.ProductConfiguration.CachedProduct.PrimaryImage)
                        .Tag(context)
                        .Into(holder.ProductImage);

                    // The wine footer shows only under the last row of an 'FD WINES' group whose
                    // item is not new, and never from an order. The views it finds go into fields,
                    // so DoneEditing later updates the wine row that was bound last.
                    wineFooter = convertView.FindViewById(Resource.Id.wine2) as LinearLayout;
                    holder.WineFooterAlcohol = wineFooter;
                    wineFooter.Clickable = true;
                    wineFooter.Visibility = ViewStates.Gone;
                    if (item.GroupName == "FD WINES" && item.NewItem == false && childPosition == itemGroup.Count - 1 && !isCalledfromOrder)
                    {
                        wine_subtotal_text = convertView.FindViewById(Resource.Id.txt_wine_subtotal) as TextView;
                        wine_tax_text = convertView.FindViewById(Resource.Id.txt_wine_tax) as TextView;
                        wine_subtotal_text.Typeface = FontHelper.SecondaryTypeface;
                        wine_tax_text.Typeface = FontHelper.SecondaryTypeface;
                        wineFooter.Visibility = ViewStates.Visible;
                        winesubtotal = convertView.FindViewById(Resource.Id.cart_subtotal_wine) as TextView;
                        winetax = convertView.FindViewById(Resource.Id.cart_wine_tax) as TextView;

                        winesubtotal.Typeface = FontHelper.SecondaryTypeface;
                        winetax.Typeface = FontHelper.SecondaryTypeface;

                        if (cart != null && cart.CartSummaryViewModel != null)
                        {
                            // The value is rounded to two places before formatting; for example,
                            // 23.456 becomes 23.46 and then '$23.46' under en-US.
                            winesubtotal.Text = $"{string.Format("{0:C}", Math.Round(Convert.ToDecimal(cart.CartSummaryViewModel.WineSubtotal), 2))}";
                            // Tax is shown only when it is above zero. A null WineTax makes the
                            // comparison false and hides the tax views.
                            if (cart.CartSummaryViewModel?.WineTax > 0)
                            {
                                winetax.Visibility = ViewStates.Visible;
                                wine_tax_text.Visibility = ViewStates.Visible;
                                winetax.Text = $"{string.Format("{0:C}", Math.Round(Convert.ToDecimal(cart.CartSummaryViewModel.WineTax), 2))}";
                            }
                            else
                            {
                                wine_tax_text.Visibility = ViewStates.Gone;
                                winetax.Visibility = ViewStates.Gone;
                            }
                        }
                    }

                    // 'FREE' replaces the UnitPrice text set earlier and clears the unit price.
                    if (itemCurrentPrice == "FREE")
                    {
                        holder.ProductPrice.Text = itemCurrentPrice;
                        holder.ProductUnitPrice.Text = "";
                        holder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.cart_item_price, context));
                    }

                    holder.DeleteButton.Visibility = ViewStates.Gone;
                    // Because any regular row bind clears the editing position, not only the
                    // edited row's, an open editor survives one rebind at most.
                    editingItemChild = -1;
                    editingItemGroup = -1;

                    if (BusinessPlatform.IsFDR)
                    {
                        holder.ProductQty.SetBackgroundColor(Android.Graphics.Color.ParseColor("#c2ddc5"));
                        holder.ProductQty.SetTextColor(Android.Graphics.Color.ParseColor("#408245"));
                    }
                    else
                    {
                        holder.ProductQty.SetTextColor(Android.Graphics.Color.White);
                        holder.ProductQty.SetBackgroundResource(Resource.Drawable.qty_background);
                    }
                    

                    // Weight 1 with zero width lets the main item area take all remaining width in
                    // its row.
                    LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 0);
                    lp.Weight = 1.0f;
                    holder.MainItemViewholder.LayoutParameters = lp;


                    ColorMatrix matrix = new ColorMatrix();
                    ColorMatrixColorFilter colorFilter = null;
                    // A non-empty SubSkuStatus greys the row: black text, a light quantity
                    // background, and a half-transparent image with saturation 0, which is
                    // grayscale. The else branch restores the normal colors and full saturation,
                    // which a recycled row needs after it has been greyed.
                    if (item != null && !string.IsNullOrEmpty(item.SubSkuStatus))
                    {
                        holder.BrandName.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductName.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductSubtotal.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductQty.SetTextColor(HelperMethods.GetColor(Resource.Color.greyDark));
                        holder.ProductQty.SetBackgroundColor(Android.Graphics.Color.ParseColor("#E6E6FF"));
                        holder.ProductUnitPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductUnitDesc.SetTextColor(HelperMethods.GetColor(Resource.Color.FontBlack));
                        holder.ProductImage.Alpha = (float)0.5;
                        matrix.SetSaturation(0);
                        colorFilter = new ColorMatrixColorFilter(matrix);
                        holder.ProductImage.SetColorFilter(colorFilter);
                    }
                    else
                    {
                        holder.BrandName.SetTextColor(HelperMethods.GetColor(Resource.Color.cartheader_text));
                        holder.ProductName.SetTextColor(HelperMethods.GetColor(Resource.Color.itemTitle));
                        holder.ProductSubtotal.SetTextColor(Android.Graphics.Color.Black);
                        holder.ProductPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.itemTitle));
                        holder.ProductQty.SetBackgroundColor(Android.Graphics.Color.ParseColor("#c2ddc5"));
                        holder.ProductQty.SetTextColor(Android.Graphics.Color.ParseColor("#408245"));
                        holder.ProductUnitPrice.SetTextColor(HelperMethods.GetColor(Resource.Color.greyDark));
                        holder.ProductUnitDesc.SetTextColor(HelperMethods.GetColor(Resource.Color.greyDark));
                        holder.ProductImage.Alpha = (float)1.0;
                        matrix.SetSaturation(1);
                        colorFilter = new ColorMatrixColorFilter(matrix);
                        holder.ProductImage.SetColorFilter(colorFilter);
                    }


                    // An unavailable product disables the quantity and shows the unavailable
                    // notice, overriding the order-based Enabled value set earlier.
                    if (holder.lineItem.ProductConfiguration.CachedProduct.Available)
                    {
                        holder.ProductQty.Enabled = true;
                        holder.UnavailableView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.ProductQty.Enabled = false;
                        holder.UnavailableView.Visibility = ViewStates.Visible;
                    } 
                }
                
                
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
            return convertView;
        }

        /// <summary>
        /// Toggles the coupon body open or closed.
        /// </summary>
        private void CouponHeaderClick(CartViewHolder holder)
        {
            if (holder.CouponBodySection.Visibility == ViewStates.Gone)
                holder.CouponBodySection.Visibility = ViewStates.Visible;
            else
                holder.CouponBodySection.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Clips the row's coupon, refreshes the coupon list and product detail cache, reloads the
        /// cart and rebinds through UpdateCart, then sets the coupon look from the clip response. A
        /// null or empty coupon id does nothing, and the spinner covers the whole sequence.
        /// </summary>
        private async void SaveCoupon(CartViewHolder holder)
        {
            if(!string.IsNullOrEmpty(holder.lineItem.ProductConfiguration.CachedProduct.Coupon.Id))
            {
                cart_progress.Visibility = ViewStates.Visible;                
                var response = await CartService.Instance.ClipCoupon(holder.lineItem.ProductConfiguration.CachedProduct.Coupon.Id);
                await ProductService.Instance.GetAllProductCoupons();
                Product.ClearDetailCache();
                var cartDetail = await CartService.Instance.GetCartDetailCached(true);
                CartViewModel updatedCart = new CartViewModel(cartDetail, false, false);
                UpdateCart(updatedCart);
                // A missing response or a non-success status puts the unclipped look back: prompt
                // shown, green icon and open body.
                if (response != null && response.Status == ResponseStatus.SUCCESS)
                {
                    holder.CouponTapToSave.Visibility = ViewStates.Gone;
                    holder.CouponHeaderImage.SetImageResource(Resource.Drawable.couponGray);
                    holder.CouponBodySection.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.CouponTapToSave.Visibility = ViewStates.Visible;
                    holder.CouponHeaderImage.SetImageResource(Resource.Drawable.couponGreen);
                    holder.CouponBodySection.Visibility = ViewStates.Visible;
                }
                    
                cart_progress.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Opens plus, minus and quick-add, then picks the minus look by comparing the shown
        /// quantity with the product's minimum. With a minimum of 1, '1' gets the delete look, '0'
        /// falls into HideControls, and '3' gets the minus look.
        /// </summary>
        private void ShowControls(CartViewHolder holder)
        {
            try
            {
                holder.ProductDataLayout.LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 6f);
                holder.Plus.Visibility = ViewStates.Visible;
                holder.Minus.Visibility = ViewStates.Visible;
                holder.QuickAddQuantity.Visibility = ViewStates.Visible;
                holder.CartProductQuickAddSection.Visibility = ViewStates.Visible;

                // Int32.Parse throws on fractional text such as '1.5'. The catch then logs the
                // exception after the controls have already been made visible.
                if (Int32.Parse(holder.ProductQty.Text) == holder.lineItem.ProductConfiguration.CachedProduct.QuantityMinimumOrDefault)
                {
                    holder.Minus.SetBackgroundResource(Resource.Drawable.cart_delete_inactive);
                    holder.Minus.Id = Resource.String.cart_delete;
                }
                else if (Int32.Parse(holder.ProductQty.Text) < holder.lineItem.ProductConfiguration.CachedProduct.QuantityMinimumOrDefault)
                {
                    HideControls(holder);
                }
                else {
                    holder.Minus.SetBackgroundResource(Resource.Drawable.cart_minus);
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Closes the controls and colors the subtotal. The line price written here is then
        /// replaced by the marked price from SetLegendIndicator.
        /// </summary>
        public void HideControls(CartViewHolder holder)
        {
            try
            {
                holder.ProductDataLayout.LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.MatchParent, 6f);
                holder.Plus.Visibility = ViewStates.Gone;
                holder.Minus.Visibility = ViewStates.Gone;
                holder.CartProductQuickAddSection.Visibility = ViewStates.Gone;
                holder.QuickAddQuantity.Visibility = ViewStates.Gone;
                holder.ProductSubtotal.Text = string.Format("{0:C}", holder.lineItem.Price);
                holder.ProductSubtotal.SetTextColor(HelperMethods.GetColor(Resource.Color.cart_itempred, context));
                holder.ProductSubtotal.SetBackgroundColor(Android.Graphics.Color.Transparent);
                SetLegendIndicator(holder);
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Builds the subtotal from the line price. Later checks overwrite earlier ones, so a
        /// deposit mark wins over a tax mark, which wins over the estimate star. For example, 4.5
        /// with tax and an estimate shows '$4.50ᵀ', and with a deposit as well it shows '$4.50₫'.
        /// </summary>
        private void SetLegendIndicator(CartViewHolder holder)
        {
            holder.ProductSubtotal.Text = holder.lineItem.Price.ToString("C") + (holder.lineItem.EstimatedPrice == true ? "*" : "");
            if (holder.lineItem.HasTax == true)
            {
                holder.ProductSubtotal.Text = string.Format("{0:C}{1:C}", holder.lineItem.Price, "ᵀ");
            }
            if (holder.lineItem.HasDepositValue == true)
            {
                holder.ProductSubtotal.Text = string.Format("{0:C}{1:C}", holder.lineItem.Price, "₫");
            }
        }

        /// <summary>
        /// Opens the quantity editor for a row. A visible PreviousButton is only hidden and the tap
        /// ends there. Otherwise any editor still open on PreviousHolder is closed, the product
        /// detail is awaited, and the controls open when no row is recorded as editing.
        /// </summary>
        private async void EditItem(object sender, EventArgs e, CartViewHolder holder, int groupPosition, int childPosition)
        {
            try
            {
                if (PreviousButton != null && PreviousButton.Visibility == ViewStates.Visible)
                {
                    PreviousButton.Visibility = ViewStates.Gone;
                    return;
                }
                if (PreviousHolder != null && PreviousHolder.Plus.Visibility == ViewStates.Visible)
                {
                    HideControls(PreviousHolder);
                    editingItemChild = -1;
                    editingItemGroup = -1;
                }
                // Stored in the shared productDetail field, so plus and minus on any row act on
                // the detail of the row tapped last.
                productDetail = await holder.lineItem.ProductConfiguration.CachedProduct.GetDetail();
                // A product with variations clears the position, so the editor still opens; plus
                // and minus later send the user to the product page instead.
                if (productDetail?.Variations?.Count > 0)
                {
                    editingItemGroup = -1;
                    editingItemChild = -1;
                }
                if (editingItemGroup < 0 && editingItemChild < 0)
                {
                    holder.RowLayout.LayoutTransition = fadeTransition;
                    ShowControls(holder);
                    holder.QuickAddQuantity.Text = holder.ProductQty.Text;
                    editingItemGroup = groupPosition;
                    editingItemChild = childPosition;
                    // Takes a snapshot of the current text. A DoneEditing call with no change then
                    // finds it equal to the stored quantity and sends nothing.
                    editingQty = holder.ProductQty.Text;
                    PreviousHolder = holder;
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Commits the quantity shown in the row. If editingQty equals the stored quantity
        /// formatted as 0.##, nothing is sent. Otherwise a cloned configuration gets the parsed
        /// quantity: below the product minimum the line is removed, and otherwise it is updated.
        /// The cached cart is then refetched and rebound through UpdateCart on both the success and
        /// the error path.
        /// </summary>
        public async void DoneEditing(object sender, EventArgs e, CartViewHolder holder)
        {
            try
            {
                holder.RowLayout.LayoutTransition = fadeTransition;
                // Only the non-IsFDR layout shows the per-row progress spinner.
                if (!BusinessPlatform.IsFDR)
                {        
                    holder.QuickAddProgress.Visibility = ViewStates.Visible;
                }
                

                if (editingQty != String.Format("{0:0.##}", holder.lineItem.ProductConfiguration.Quantity))
                {
                    // The configuration is cloned so that the line item keeps its old one until
                    // the service accepts the change.
                    ProductConfiguration config = holder.lineItem.ProductConfiguration.Clone();
                    decimal resultQty = 0;
                    // Empty or unparsable text leaves 0, which removes the line whenever the
                    // minimum is above 0.
                    if (!string.IsNullOrEmpty(holder.ProductQty.Text))
                    {
                        decimal.TryParse(holder.ProductQty.Text, out resultQty);
                    }
                    config.Quantity = resultQty;

                    FdResponse response = null;
                    CartViewModel updatedCart = null;

                    // With a minimum of 1, '0' removes the line by its CartLineId and '3' updates
                    // it with the new configuration.
                    if (config.Quantity < config.CachedProduct.QuantityMinimumOrDefault)
                    {
                        var removeResult = await CartService.Instance.Remove(new List<string>(){holder.lineItem.CartLineId});
                        response = removeResult;
                        updatedCart = new CartViewModel(removeResult?.CartDetail, false, false);
                    }
                    else
                    {
                        var updateResult = await CartService.Instance.UpdateCart(config, holder.lineItem.CartLineId);
                        response = updateResult;
                        updatedCart = new CartViewModel(updateResult?.CartDetail, false, false);
                    }

                    if (response.HasErrors)
                    {
                        Toast.MakeText(context, Resource.String.general_error, ToastLength.Short).Show();
                        holder.ProductQty.Text = holder.lineItem.ProductConfiguration.Quantity.ToString();
                        holder.QuickAddProgress.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        // The line item adopts the accepted configuration, so a rebind shows the
                        // new stored quantity.
                        holder.lineItem.ProductConfiguration = config;
                        
                        // The summary is recomputed from the current cart.CartDetail; UpdateCart
                        // further down then replaces both the cart and the summary.
                        cartSummary = new CartSummaryViewModel(cart.CartDetail, false);
                        // Refreshes the wine footer bound last, if one was ever bound.
                        if (winesubtotal != null && winetax != null)
                        {
                            winesubtotal.Text = $"{string.Format("{0:C}", Math.Round(Convert.ToDecimal(cartSummary.WineSubtotal), 2))}";
                            if (cartSummary?.WineTax > 0)
                            {
                                winetax.Visibility = ViewStates.Visible;
                                wine_tax_text.Visibility = ViewStates.Visible;
                                winetax.Text = $"{string.Format("{0:C}", Math.Round(Convert.ToDecimal(cartSummary.WineTax), 2))}";
                            }
                            else
                            {
                                wine_tax_text.Visibility = ViewStates.Gone;
                                winetax.Visibility = ViewStates.Gone;
                            }
                        }

                        if (cartSubTotal != null)
                        {
                            if (BusinessPlatform.IsFDR)
                            {
                                cartSubTotal.Text = GetItemTotalCount(cart);
                                fdrpricesubtotal.Text = GetItemSubTotal(cart);
                            }
                            else
                            {
                               cartSubTotal.Text = GetItemsCountAndSubTotal(cart);
                            } 
                        }

                        // With no groups left, the header and bottom button are hidden and the
                        // empty panel is shown.
                        if (cart.CartItems.Count == 0)
                        {
                            cartHeader.Visibility = ViewStates.Gone;
                            bottomButton.Visibility = ViewStates.Gone;
                            emptyCartContainer.Visibility = ViewStates.Visible;
                        }
                        // The flags set by IncreaseQty or DecreaseQty pick the toast. A direct tap
                        // on the subtotal shows whichever toast the flags still hold.
                        if (isAddedItem)
                            Toast.MakeText(context, Resource.String.productAdded, ToastLength.Short).Show();
                        else if (isRemovedItem)
                            Toast.MakeText(context, Resource.String.productRemoved, ToastLength.Short).Show();
                       holder.QuickAddProgress.Visibility = ViewStates.Gone;
                    }
                    // The refetch runs after both the success and the error path. UpdateCart hands
                    // off to RefreshCart while isRemovedItem is set.
                    var cartDetail = await CartService.Instance.GetCartDetailCached(false);
                    var cartView = new CartViewModel(cartDetail, false, false);
                    UpdateCart(cartView);
                    config = null;
                }
                // Clears the editing position whether or not anything was sent.
                editingItemGroup = -1;
                editingItemChild = -1;
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }         
        }

        /// <summary>
        /// If the detail from the last EditItem has variations, the editor closes and the product
        /// page opens, unless the shared isPDPOpen flag says it is already open. Otherwise one is
        /// added. With a maximum of 10, '9' becomes '10' and is committed, while '10' shows the
        /// limit alert.
        /// </summary>
        private void IncreaseQty(object sender, EventArgs e, CartViewHolder holder)
        {
            try
            {                
                if (productDetail?.Variations?.Count > 0)
                {
                    HideControls(holder);
                    if (!HelperMethods.GetSharedBooleanData("isPDPOpen", context))
                        FormsHelper.ShowPDP(holder.lineItem.ProductConfiguration.CachedProduct);
                }
                else
                {
                    int _Qty = Int32.Parse(holder.ProductQty.Text);
                    _Qty = _Qty + 1;
                    var _QTYString = _Qty.ToString();
                    if ((int.Parse(_QTYString) <= holder.lineItem.ProductConfiguration.CachedProduct.QuantityMaximumOrDefault))
                    {
                        editingQty = _QTYString;
                        holder.ProductQty.Text = _QTYString;
                        holder.QuickAddQuantity.Text = _QTYString;
                        holder.ProductQty.AnnounceForAccessibility(holder.ProductQty.Text);
                        isAddedItem = true;
                        isRemovedItem = false;

                        // DoneEditing is async void, so this call returns at its first await and
                        // ShowControls below runs before the service responds.
                        DoneEditing(null, null, holder);

                        ShowControls(holder);
                    }
                    else
                    {
                        AlertHelper.ShowAlert( "Sorry, you can't stock up on this! The max limit is " + holder.lineItem.ProductConfiguration.CachedProduct.QuantityMaximumOrDefault.ToString() + " per order.");
                    }
                }
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Subtracts one and commits it. At or above the minimum, this is an ordinary update
        /// flagged like an add. Below the minimum, the text still drops, DoneEditing removes the
        /// line, and isRemovedItem is set afterwards. With a minimum of 1, '3' becomes '2' and is
        /// updated, while '1' becomes '0' and is removed.
        /// </summary>
        private void DecreaseQty(object sender, EventArgs e, CartViewHolder holder)
        {
            try
            {
                if (productDetail?.Variations?.Count > 0)
                {
                    HideControls(holder);
                    if (!HelperMethods.GetSharedBooleanData("isPDPOpen", context))
                        FormsHelper.ShowPDP(holder.lineItem.ProductConfiguration.CachedProduct);
                }
                else
                {
                    int _Qty = Int32.Parse(holder.ProductQty.Text);
                    _Qty = _Qty - 1;
                    var _QTYString = _Qty.ToString();
                    if ((int.Parse(_QTYString) >= holder.lineItem.ProductConfiguration.CachedProduct.QuantityMinimumOrDefault))
                    {
                        editingQty = _QTYString;
                        holder.ProductQty.Text = _QTYString;
                        holder.QuickAddQuantity.Text = _QTYString;

                        ShowControls(holder);
                        isAddedItem = true;
                        isRemovedItem = false;
                        DoneEditing(null, null, holder);
                        ShowControls(holder);
                    }
                    else
                    {

                        editingQty = _QTYString;
                        holder.ProductQty.Text = _QTYString;
                        holder.QuickAddQuantity.Text = _QTYString;

                        // With the text below the minimum, ShowControls falls into HideControls
                        // and closes the editor.
                        ShowControls(holder);
                        isAddedItem = false;
                        DoneEditing(null, null, holder);
                        ShowControls(holder);
                        // Set after DoneEditing returns at its first await but before its
                        // continuation runs. Its toast choice and its UpdateCart call therefore
                        // both see the removal.
                        isRemovedItem = true;
                    }
                    holder.ProductQty.AnnounceForAccessibility(holder.ProductQty.Text);
                }
                
            }
            catch (Exception ex)
            {
                InsightsHelper.Warn(ex);
            }
        }

        /// <summary>
        /// Fills the substitute row from item.SubstituteItem, using the same view ids as a regular
        /// row but looked up inside the given view. The image loads only for a non-empty ImageURL.
        /// SubstituteDefaultPrice is lowercased and struck through, and when it is empty the view
        /// keeps its previous text.
        /// </summary>
        private void LoadSubstituteItems(View view, CartLineItem item)
        {
            var imgvItem = view.FindViewById<ImageView>(Resource.Id.cart_item_img);
            var txtvItemName = view.FindViewById<TextView>(Resource.Id.cart_item_name);
            var txtvItemQty = view.FindViewById<TextView>(Resource.Id.cart_item_qty);
            var txtvItemPricePer = view.FindViewById<TextView>(Resource.Id.cart_item_price_per);
            var txtvItemUnitPrice = view.FindViewById<TextView>(Resource.Id.cart_item_unit_price);
            var txtvItemSubtotal = view.FindViewById<TextView>(Resource.Id.cart_item_subtotal);
            var txtvScalePriceDesc = view.FindViewById<TextView>(Resource.Id.txt_scale_price_desc);

            if (!string.IsNullOrEmpty(item.SubstituteItem.ImageURL))
            {
                Picasso.With(context)
                .Load(item.SubstituteItem.ImageURL)
                .Tag(context)
                .Into(imgvItem);
            }
            
            txtvItemName.Text = item.SubstituteItem.ProductName;
            txtvItemQty.Text = item.SubstituteItem.Quantity;
            if(!string.IsNullOrEmpty(item.SubstituteItem.SubstituteDefaultPrice))
            {
                txtvItemPricePer.Text = item.SubstituteItem.SubstituteDefaultPrice.ToLower();
                txtvItemPricePer.PaintFlags = Android.Graphics.PaintFlags.StrikeThruText;
            }            

            // Formatting with {0} turns a null value into an empty string instead of throwing.
            txtvItemUnitPrice.Text = string.Format("{0}", item.SubstituteItem.UnitPrice);

            txtvScalePriceDesc.Text = item.SubstituteItem.DiscountMessage;
            txtvItemSubtotal.Text = string.Format("{0}", item.SubstituteItem.Price);
        }
        /// <summary>
        /// Implemented by the activity passed as compatContext. It receives the container id to
        /// use, and loadDPPLans is true for carts that are not eligible for a free trial.
        /// </summary>
        public interface OnDeliveryPassClickListener
        {
            void OnDeliveryPassClick(int containerId, bool loadDPPLans = false);
        }
    }
}
