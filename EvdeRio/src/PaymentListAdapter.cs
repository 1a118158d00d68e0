/*
 * Lists credit cards and then bank accounts under two section headers; each payment row offers
 * editing and, in some modes, a selection button. The adapter keeps one combined list, cards first
 * and then banks, and ModifiedPosition maps list positions into it. Position 0 and position
 * ccCount + 1 are the headers. Header rows are inflated fresh on every call, while payment rows
 * reuse a PaymentViewHolder stored in the row's Tag. The bank header's add button and each row's
 * edit button replace the fragment in containerId with an EditPaymentFragment, though the add
 * button may raise AddNewPayment instead, depending on the cached session configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BELLERIA.Data;
using EvdeRio;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Talvador.Droid.Shared;

namespace EvdeRio
{

    public class PaymentListAdapter : BaseAdapter<Payment>, View.IOnClickListener
    {

        #region Definitions
        private AppCompatActivity context;
        /// <summary>
        /// Nullable because they are computed with ?. on the input lists; ccCount fixes the
        /// position of the bank-accounts header.
        /// </summary>
        private int? ccCount;
        private int? bankCount;
        private List<Payment> payments;
        private List<Payment> creditCards = new List<Payment>();
        private List<Payment> bankAccounts = new List<Payment>();
        /// <summary>
        /// Id of the layout container whose fragment is replaced by the add and edit screens.
        /// </summary>
        private int containerId;
        /// <summary>
        /// A value above zero shows the bank-accounts header and its add button even when there are
        /// no bank accounts.
        /// </summary>
        private int orderCount;
        private bool isDCSEnabled;
        /// <summary>
        /// Together with isDCSEnabled, decides whether rows show a selection button and an edit
        /// button.
        /// </summary>
        private PaymentViewType mode;

        /// <summary>
        /// Invoked with "CC" from the bank header's add button when the cached session
        /// configuration has HpfEnabled set.
        /// </summary>
        public Action<String> AddNewPayment;
        #endregion

        #region Constructor
        /// <summary>
        /// Cards are added to payments before bank accounts, and the position mapping depends on
        /// that order.
        /// </summary>
        public PaymentListAdapter(AppCompatActivity context, int containerId, List<Payment> creditCards, List<Payment> bankAccounts, int orderCount = 0, PaymentViewType mode = PaymentViewType.Standard, bool isDCSEnabled = false)
        {
            this.context = context;
            this.containerId = containerId;
            this.creditCards = creditCards;
            this.bankAccounts = bankAccounts;
            this.payments = new List<Payment>();
            this.payments.AddRange(creditCards);
            this.payments.AddRange(bankAccounts);
            this.ccCount = creditCards?.Count();
            this.bankCount = bankAccounts?.Count();
            this.orderCount = orderCount;
            this.mode = mode;
            this.isDCSEnabled = isDCSEnabled;
        }
        #endregion

        #region Methods
        public override int Count
        {
            get
            {
                // The two extra rows are the credit-card and bank-account section headers.
                return payments.Count + 2;
            }
        }

        public override Payment this[int index]
        {
            get
            {
                // Valid only for payment positions; header positions do not map to a payment.
                return payments[ModifiedPosition(index)];
            }
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override int ViewTypeCount => 3;

        public override int GetItemViewType(int position)
        {
            // Position 0 is the card header and ccCount + 1 the bank header; every other position
            // is a payment row.
            if (position == 0 || position == ccCount + 1) return 0;

            return 1;
        }

        /// <summary>
        /// Subtracts one header before the bank header and two after it. With ccCount = 2:
        /// positions 1 and 2 map to cards 0 and 1, position 3 is the bank header, and position 4
        /// maps to index 2, the first bank account.
        /// </summary>
        private int ModifiedPosition(int position)
        {
            if (position > ccCount) return position - 2;

            return position - 1;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            PaymentViewHolder holder;
            // Headers ignore convertView and are inflated anew on each call, so each click handler
            // is attached to a fresh button.
            if (GetItemViewType(position) == 0)
            {
                View header = context.LayoutInflater.Inflate(Resource.Layout.view_payment_list_header, null);
                TextView label = header.FindViewById<TextView>(Resource.Id.tvSectionLabel);
                Button addButton = header.FindViewById<Button>(Resource.Id.btnAdd);
                if (position == 0)
                {
                    label.Text = "CREDIT CARDS:";
                    label.Visibility = ViewStates.Visible;
                    addButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    // The bank header and its add button appear when there are orders or at least
                    // one bank account; otherwise both are hidden.
                    if (orderCount > 0 || (bankCount != null && bankCount > 0))
                    {
                        label.Text = "BANK ACCOUNTS:";
                        label.Visibility = ViewStates.Visible;
                        addButton.Visibility = ViewStates.Visible;
                        addButton.Click += async (sender, e) =>
                        {
                            // Uses the cached session check to choose between the AddNewPayment
                            // callback and the add-payment fragment, which is pushed onto the back
                            // stack unless the activity is finishing.
                            var sessionStatus = await SessionService.Instance.GetSessionCheckCached();
                            if (sessionStatus?.Configuration != null && sessionStatus.Configuration.HpfEnabled)
                            {
                                AddNewPayment?.Invoke("CC");
                            }
                            else
                            {
                                if (context.IsFinishing != true)
                                    context.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.fade_in, Resource.Animation.fade_out, Resource.Animation.nav_default_pop_enter_anim, Resource.Animation.nav_default_pop_exit_anim).Replace(containerId, new EditPaymentFragment(false, containerId)).AddToBackStack(context.GetString(Resource.String.add_payment)).Commit();
                            }
                        };
                    }
                    else if (orderCount == 0)
                    {
                        label.Visibility = ViewStates.Gone;
                        addButton.Visibility = ViewStates.Gone;
                    }
                }
                label.Typeface = FontHelper.PrimaryTypeface;
                addButton.Typeface = FontHelper.PrimaryTypeface;
                label.Clickable = true;
                return header;
            }
            else
            {
                var payment = payments[ModifiedPosition(position)];

                if (convertView == null)
                {
                    holder = new PaymentViewHolder();
                    convertView = context.LayoutInflater.Inflate(Resource.Layout.view_payment_list_item, null);
                    holder.FirstLine = convertView.FindViewById<TextView>(Resource.Id.tvFirstLine);
                    holder.SecondLine = convertView.FindViewById<TextView>(Resource.Id.tvSecondLine);
                    holder.EditButton = convertView.FindViewById<TextView>(Resource.Id.tvEdit);
                    convertView.Tag = holder;
                }
                else
                {
                    holder = convertView.Tag as PaymentViewHolder;
                }

                holder.payment = payment;

                string firstLineText, secondLineText;
                // A non-null CardType marks a card, shown as card type plus formatted number and
                // expiry; otherwise the row shows bank name and formatted account number.
                if (payment.CardType != null)
                {
                    firstLineText = payment.CardTypeFormatted;
                    secondLineText = payment.FormattedActnumExpDate;
                }
                else
                {
                    firstLineText = payment.BankName;
                    secondLineText = payment.FormattedActnum;
                }
                holder.FirstLine.Text = firstLineText;
                holder.SecondLine.Text = secondLineText;
                holder.FirstLine.Typeface = FontHelper.SecondaryTypeface;
                holder.SecondLine.Typeface = FontHelper.SecondaryTypeface;

                // In checkout, DP-settings or DCS mode, a radio button marks the payment whose Id
                // matches PaymentService's current payment.
                if (mode == PaymentViewType.FromCheckout || isDCSEnabled == true || mode == PaymentViewType.FromDPSettings)
                {
                    var checkBox = convertView.FindViewById<RadioButton>(Resource.Id.cbSelected);
                    checkBox.Visibility = ViewStates.Visible;
                    if (payment.Id == PaymentService.Instance.CurrentPayment?.Id)
                        checkBox.Checked = true;
                    else
                        checkBox.Checked = false;
                }

                // The edit button is shown only in Standard and FromCheckout modes.
                if (mode == PaymentViewType.Standard|| mode == PaymentViewType.FromCheckout)
                {
                    holder.EditButton.Visibility = ViewStates.Visible;
                }

                // The Tag holds the index into payments, so OnClick can find the row's payment
                // without the header offset.
                holder.EditButton.Tag = ModifiedPosition(position);
                holder.EditButton.SetOnClickListener(this);

                return convertView;
            }
        }

        /// <summary>
        /// Reads the payments index from the tapped edit button's Tag and, unless the activity is
        /// finishing, replaces the container with an EditPaymentFragment for that payment.
        /// </summary>
        public void OnClick(View v)
        {
            var pos = (int)v.Tag;
            if (context.IsFinishing != true)
                context.SupportFragmentManager.BeginTransaction().SetCustomAnimations(Resource.Animation.fade_in, Resource.Animation.fade_out, Resource.Animation.nav_default_pop_enter_anim, Resource.Animation.nav_default_pop_exit_anim).Replace(containerId, new EditPaymentFragment(payments[pos], containerId)).AddToBackStack(null).Commit();
        }
        #endregion

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a row's Tag and reused when rows
        /// are recycled.
        /// </summary>
        private class PaymentViewHolder : Java.Lang.Object
        {
            public Payment payment { get; set; }
            public TextView FirstLine { get; set; }
            public TextView SecondLine { get; set; }
            public TextView EditButton { get; set; }
        }
    }
}
