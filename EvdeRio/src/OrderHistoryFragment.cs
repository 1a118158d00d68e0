/*
 * Shows the signed-in user's past orders in a list, with an empty-state panel and a progress
 * spinner. OnAttach takes the host context as the modify-order listener. OnCreateView inflates the
 * layout, wires the buttons and builds the adapter with no orders yet. OnResume sets the chat
 * entry's visibility and calls LoadOrders, which fetches the orders, sorts them newest first and
 * hands them to the adapter. The adapter is the shared state here: an order-modify status event
 * redraws it, and OnDestroyView clears it so later updates skip it.
 */
using System;
using System.Linq;
using Android.App;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using static SharedForms.Interfaces.FormsHelperMethods;
using BELLERIA.Data;
using Fragment = AndroidX.Fragment.App.Fragment;
using AndroidX.AppCompat.App;
using AFragment = AndroidX.Fragment.App.Fragment;
using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace EvdeRio
{
    public class OrderHistoryFragment : AFragment
    {
        /// <summary>
        /// The host activity implements this. OnAttach casts the context to it and OnCreateView
        /// passes it on to the adapter.
        /// </summary>
        public interface OnModifyOrderListener
        {
            void OnOrderModify(long orderNumber, int containerId = 0, bool modifyWithCheckoutPage = false);
        }

        /// <summary>
        /// Stays null when the host context does not implement the interface, because the failed
        /// cast is caught and only logged.
        /// </summary>
        private OnModifyOrderListener modifyListener;
        private ListView orderHistoryList;
        private RelativeLayout no_order_list;
        private ProgressBar order_history_progress;
        private OrderHistoryAdapter orderAdapter;
        protected RelativeLayout liveChatLayout;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            // The fragment's chat layout shows only while the shared flag says a chat session has
            // started. The activity-level chat button is hidden, so at most this layout offers
            // chat here.
            bool isChatEnabled = HelperMethods.GetSharedBooleanData("isChatSessionStarted", Activity);
            liveChatLayout.Visibility = isChatEnabled ? ViewStates.Visible : ViewStates.Gone;
            var live_chatBtn = ((Activity).FindViewById<ImageView>(Resource.Id.live_chat_button));
            if (live_chatBtn != null)
            {
                live_chatBtn.Visibility = ViewStates.Gone;
            }
            // Runs on every resume, so coming back to the screen fetches the orders again.
            LoadOrders();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.order_history, container, false);
            no_order_list = view.FindViewById<RelativeLayout>(Resource.Id.no_order_list);
            order_history_progress = view.FindViewById<ProgressBar>(Resource.Id.order_history_progress);
            var btnShopNow = view.FindViewById<Button>(Resource.Id.btnShopNow);
            liveChatLayout = view.FindViewById<RelativeLayout>(Resource.Id.chat_layout);
            liveChatLayout.Click += Live_chat_Click;
            btnShopNow.Click += (sender, e) => { FormsHelper.SwitchToTab(GlobalTabSection.Shop, null); };
            // Any change of modify mode redraws the rows. The null check covers the time after
            // OnDestroyView has cleared the adapter.
            OrderService.Instance.OrderModifyStatusChanged += (isEndingModifyMode) =>
            {
                orderAdapter?.NotifyDataSetChanged();
            };

            orderHistoryList = view.FindViewById<ListView>(Resource.Id.orderHistoryList);
            // The adapter starts with null orders until LoadOrders assigns them. modifyListener is
            // already set here because OnAttach runs before OnCreateView.
            orderAdapter = new OrderHistoryAdapter((AppCompatActivity)Activity, null, modifyListener);
            orderAdapter.NotifyDataSetChanged();
            orderHistoryList.Adapter = orderAdapter;

            return view;
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            try
            {
                // A context that does not implement the interface makes this cast throw, and the
                // catch below leaves the listener null.
                modifyListener = (OnModifyOrderListener)context;
            }
            catch (Exception e)
            {
                Talvador.Core.InsightsHelper.Warn(e);
            }
        }

        /// <summary>
        /// When no user is logged in, nothing changes, not even the spinner.
        /// </summary>
        public async void LoadOrders()
        {
            if (AccountService.Instance.IsLoggedIn)
            {
                order_history_progress.Visibility = ViewStates.Visible;
                var response = await OrderService.Instance.GetOrderHistory();

                // Sorts by date newest first, with the higher Id first on the same date. For
                // example, two orders on one date with Ids 7 and 9 list as 9, then 7.
                if (response != null && !response.HasErrors && response.Orders != null)
                {
                    response.Orders = response.Orders.OrderByDescending(o => o.OrderDate).ThenByDescending(o => o.Id).ToList();
                }

                // When the response or its Orders is null, the list and the empty panel keep their
                // current visibility and only the spinner is hidden.
                if (response?.Orders != null)
                {
                    if (response.Orders.Count > 0)
                    {
                        orderHistoryList.Visibility = ViewStates.Visible;
                        no_order_list.Visibility = ViewStates.Gone;
                        // The adapter is null after OnDestroyView, so a fetch that finishes late
                        // does not touch it.
                        if (orderAdapter != null)
                        {
                            orderAdapter.orders = response.Orders;
                            orderAdapter.NotifyDataSetChanged();
                        }
                    }
                    else
                    {
                        orderHistoryList.Visibility = ViewStates.Gone;
                        no_order_list.Visibility = ViewStates.Visible;
                    }
                }
                order_history_progress.Visibility = ViewStates.Gone;
            }
        }

        private void Live_chat_Click(object sender, EventArgs e)
        {
            HelperMethods.Live_chat_call(Activity);
        }

        public override void OnDestroyView()
        {
            // Clearing the adapter makes the null checks in LoadOrders and in the modify-status
            // handler skip it once the view is gone.
            orderAdapter = null;

            base.OnDestroyView();
        }
    }
}
