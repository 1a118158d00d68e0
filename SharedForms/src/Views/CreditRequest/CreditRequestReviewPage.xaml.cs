/*
 * Shows a credit request for review before it is sent. The constructor copies each requested
 * quantity from the parameter list onto the order line at the same index, keeps lines with a
 * positive quantity together with their chosen complaint reason, adds up the credit and sizes the
 * list. The page is its own binding context. Edit goes back one step. Submit sends the lines with
 * a positive quantity and the comment, then opens a success or failure result page. Three
 * visibility flags switch between the prompt to add thoughts, the comment editor and the edit
 * view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using BELLERIA.Data;
using static SharedForms.Interfaces.FormsHelperMethods;
using Xamarin.Forms;

namespace SharedForms.Views.CreditRequest
{
    public partial class CreditRequestReviewPage : ContentPage
    {
                #region Fields

        private ObservableCollection<SelfCreditOrderLineParam> orderLineParams;
        private ObservableCollection<SelfCreditOrderLine> orderLines;
        private SelfCreditOrder order;
        /// <summary>
        /// Holds only lines whose copied quantity is above zero, each mapped to its selected
        /// complaint reason; its count drives the list height.
        /// </summary>
        private Dictionary<SelfCreditOrderLine, SelfCreditComplaintReason> orderDetails;
        /// <summary>
        /// Sum of the Credit of every line, including lines whose quantity is zero.
        /// </summary>
        private float totalCredit;
        private ICommand editCommand;
        private ICommand submitCommand;

        #endregion

        #region Properties

        public ObservableCollection<SelfCreditOrderLineParam> OrderLineParams
        {
            get { return orderLineParams; }
            set
            {
                if (Equals(orderLineParams, value)) return;
                orderLineParams = value;
                OnPropertyChanged(nameof(OrderLineParams));
            }
        }

        public ObservableCollection<SelfCreditOrderLine> OrderLines
        {
            get { return orderLines; }
            set
            {
                if (Equals(orderLines, value)) return;
                orderLines = value;
                OnPropertyChanged(nameof(OrderLines));
            }
        }

        public SelfCreditOrder Order
        {
            get { return order; }
            set
            {
                if (Equals(order, value)) return;
                order = value;
                OnPropertyChanged(nameof(Order));
            }
        }

        public Dictionary<SelfCreditOrderLine, SelfCreditComplaintReason> OrderDetails
        {
            get { return orderDetails; }
            set
            {
                if (Equals(orderDetails, value)) return;
                orderDetails = value;
                OnPropertyChanged(nameof(OrderDetails));
            }
        }

        public float TotalCredit
        {
            get { return totalCredit; }
            set
            {
                // Exact float comparison, so any change in value raises a notification.
                if (totalCredit == value) return;
                totalCredit = value;
                OnPropertyChanged(nameof(TotalCredit));
            }
        }

        public ICommand EditCommand
        {
            get { return editCommand; }
            set
            {
                if (Equals(editCommand, value)) return;
                editCommand = value;
                OnPropertyChanged(nameof(EditCommand));
            }
        }

        public ICommand SubmitCommand
        {
            get { return submitCommand; }
            set
            {
                if (Equals(submitCommand, value)) return;
                submitCommand = value;
                OnPropertyChanged(nameof(SubmitCommand));
            }
        }

        #endregion

        /// <summary>
        /// Both lists are read by position, so _orderLineParams must be at least as long as
        /// _orderLines and aligned with it index by index.
        /// </summary>
        public CreditRequestReviewPage(SelfCreditOrder _order,List<SelfCreditOrderLine> _orderLines, List<SelfCreditOrderLineParam> _orderLineParams)
        {
            InitializeComponent();

            OrderLineParams = new ObservableCollection<SelfCreditOrderLineParam>(_orderLineParams);
            OrderLines = new ObservableCollection<SelfCreditOrderLine>(_orderLines);

            OrderDetails = new Dictionary<SelfCreditOrderLine, SelfCreditComplaintReason>();
            foreach (var o in _orderLines)
            {
                // The new collection keeps the order of _orderLines, so OrderLines[i] pairs with
                // _orderLineParams[i]. IndexOf returns the first match, so a line listed twice is
                // always paired with the first index.
                OrderLines[_orderLines.IndexOf(o)].Quantity = _orderLineParams[_orderLines.IndexOf(o)].Quantity;
                if(OrderLines[_orderLines.IndexOf(o)].Quantity > 0)
                OrderDetails.Add(OrderLines[_orderLines.IndexOf(o)], OrderLines[_orderLines.IndexOf(o)].ComplaintReasons.Find(r => r.id == _orderLineParams[_orderLines.IndexOf(o)].ComplaintId));
                TotalCredit += OrderLines[_orderLines.IndexOf(o)].Credit;
            }

            Order = _order;
            // Allows 180 units per row with a positive quantity. For example, 3 such lines give
            // 540, and zero-quantity lines add nothing.
            OrderListView.HeightRequest = 180 * OrderDetails.Count;

            EditCommand = new Command(() => FormsHelper.NavigateBack(false, false, true));
            SubmitCommand = new Command(async () =>
            {
                // Applies the same positive-quantity filter as OrderDetails, so only the lines
                // shown are sent.
                var orderParams = OrderLineParams.ToList().FindAll(o => o.Quantity > 0);

                // CommentText stays null if the user never typed a comment.
                var response = await SelfCreditService.Instance.IssueCredit(_order.SaleId, orderParams, CommentText);
                // Both branches record the response in the same way. Only the success flag passed
                // to the result page differs.
                if (response.HasErrors)
                {
                    AnalyticsService.TrackCreditRequestResult(response);
                    var creditResultPage = new CreditRequestResultPage(false);
                    FormsHelper.LoadFormsPageAsFragment(creditResultPage, nameof(CreditRequestResultPage), true);
                }
                else
                {
                    AnalyticsService.TrackCreditRequestResult(response);
                    var creditResultPage = new CreditRequestResultPage(true);
                    FormsHelper.LoadFormsPageAsFragment(creditResultPage, nameof(CreditRequestResultPage), true);
                }
            });
            // Starting state: the prompt is shown and both the editor and the edit view are
            // hidden.
            AdditionalThoughtsLayoutVisibility = true;
            CommentLayoutVisibility = false;

            EditLayoutVisibility = false;
            // Clearing the selection after each tap stops the row from staying highlighted, so
            // tapping the same row again still raises ItemTapped.
            OrderListView.ItemTapped += (sender, e) =>
            {
                if (e.Item != null)
                {
                    if (sender is ListView listView) listView.SelectedItem = null;
                }
            };
            // Set last, after every bound property has its value.
            BindingContext = this;
        }

        bool additionalThoughtsLayoutVisibility;
        public bool AdditionalThoughtsLayoutVisibility
        {
            get { return additionalThoughtsLayoutVisibility; }
            set
            {
                if (additionalThoughtsLayoutVisibility != value)
                {
                    additionalThoughtsLayoutVisibility = value;
                    OnPropertyChanged(nameof(AdditionalThoughtsLayoutVisibility));
                }
            }
        }

        bool commentLayoutVisibility;
        public bool CommentLayoutVisibility
        {
            get { return commentLayoutVisibility; }
            set
            {
                if (commentLayoutVisibility != value)
                {
                    commentLayoutVisibility = value;
                    OnPropertyChanged(nameof(CommentLayoutVisibility));
                }
            }
        }

        bool editLayoutVisibility;
        public bool EditLayoutVisibility
        {
            get
            {
                return editLayoutVisibility;
            }
            set
            {
                if (editLayoutVisibility != value)
                {
                    editLayoutVisibility = value;
                    OnPropertyChanged(nameof(EditLayoutVisibility));
                }
            }
        }
		string commentText;
        public string CommentText
        {
            get { return commentText; }
            set
            {
                if (string.Equals(commentText, value, StringComparison.Ordinal))
                    return;
                commentText = value;
                // DoneCommentCommand's getter builds a new Command, so this notification makes
                // bindings fetch a fresh instance. CharCount is updated before CommentText is
                // announced.
                OnPropertyChanged("DoneCommentCommand");
                getCharCount();
                OnPropertyChanged(nameof(CommentText));
            }
        }

        int charCount;
        public int CharCount
        {
            get { return charCount; }
            set
            {
                if (charCount != value)
                {
                    charCount = value;
                    OnPropertyChanged(nameof(CharCount));
                }
            }
        }

        /// <summary>
        /// Each read returns a new Command wrapping the same method.
        /// </summary>
        public ICommand WriteCommentCommand
        {
            get { return new Command(doWriteComment); }
        }

        public ICommand DoneCommentCommand
        {
            get { return new Command(doneWriteComment); }
        }

        /// <summary>
        /// Opens the comment editor and hides the other two layouts.
        /// </summary>
        void doWriteComment()
        {
            AdditionalThoughtsLayoutVisibility = false;
            CommentLayoutVisibility = true;
            EditLayoutVisibility = false;
        }

        /// <summary>
        /// An empty or whitespace-only comment returns to the prompt. Any other text shows the edit
        /// view with the comment kept.
        /// </summary>
        void doneWriteComment()
        {
            if (string.IsNullOrWhiteSpace(CommentText))
            {
                AdditionalThoughtsLayoutVisibility = true;
                CommentLayoutVisibility = false;
                EditLayoutVisibility = false;
            }
            else
            {
                AdditionalThoughtsLayoutVisibility = false;
                CommentLayoutVisibility = false;
                EditLayoutVisibility = true;
            }
        }

        void getCharCount()
        {
            // Counts UTF-16 code units, so "abc" gives 3. It is called from the CommentText setter
            // after the new value is stored.
            CharCount = CommentText.Length;
        }
    }
}
