/*
 * Xamarin.Forms view that holds the order action buttons. It exposes two command properties and an
 * order status string as bindable properties. Setting the status, through a binding or the
 * property setter, runs a static callback that shows or hides the SMS updates button and moves the
 * receipt button within the grid.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvdeRio.IOS.Forms.Controls
{
    public partial class ButtonsControl:ContentView
    {
        /// <summary>
        /// The propertyChanged callback runs on every real change, including changes made by
        /// bindings that never touch the property setter below. The default is null, which the
        /// callback ignores, so the layout stays as defined in XAML until a status string arrives.
        /// </summary>
        public static readonly BindableProperty OrderStatusProperty =
            BindableProperty.Create(nameof(OrderStatus), typeof(string), typeof(ButtonsControl), null, propertyChanged: OrderStatusChanged);
        public static readonly BindableProperty ReceiptCommandProperty =
            BindableProperty.Create(nameof(ReceiptCommand), typeof(ICommand), typeof(ButtonsControl), null);
        public static readonly BindableProperty SmsCommandProperty =
            BindableProperty.Create(nameof(SmsCommand), typeof(ICommand), typeof(ButtonsControl), null);
        public ICommand ReceiptCommand
        {
            get => (ICommand)GetValue(ReceiptCommandProperty);
            // Returns early when the new command equals the current one, so an unchanged value
            // raises no notification.
            set
            {
                if (Equals(ReceiptCommand, value))
                    return;

                SetValue(ReceiptCommandProperty, value);
                OnPropertyChanged(nameof(ReceiptCommand));
            }
        }
        public ICommand SmsCommand
        {
            get => (ICommand)GetValue(SmsCommandProperty);
            set
            {
                if (Equals(SmsCommand, value))
                    return;

                SetValue(SmsCommandProperty, value);
                OnPropertyChanged(nameof(SmsCommand));
            }
        }
        public string OrderStatus
        {
            get => (string)GetValue(OrderStatusProperty);
            set
            {
                // The comparison is ordinal, so a status that differs only in case counts as a
                // change.
                if (String.Equals(OrderStatus, value, StringComparison.Ordinal))
                    return;

                SetValue(OrderStatusProperty, value);
                OnPropertyChanged(nameof(OrderStatus));
            }
        }
        public ButtonsControl()
        {
            InitializeComponent();
        }

        static void OrderStatusChanged(BindableObject bindable, object oldValue, object newValue)
        {

            // Null or non-string values leave the current button layout as it is.
            if (newValue is string ordStatus)
            {
                ButtonsControl buttonsControl = (ButtonsControl)bindable; 

                // Resets to the default layout first: the SMS button is hidden and the receipt
                // button spans columns 0 and 1.
                buttonsControl.smsUpdatesButton.IsVisible = false;
                Grid.SetColumn(buttonsControl.receiptButton, 0);
                Grid.SetColumnSpan(buttonsControl.receiptButton, 2);
                // Status codes are matched case-sensitively. For example, "SUB" shows the SMS
                // button and puts the receipt button alone in column 1, while "sub" keeps the
                // two-column receipt layout.
                if (ordStatus == "SUB" || ordStatus == "DAT" || ordStatus == "REF")
                {
                    buttonsControl.smsUpdatesButton.IsVisible = true;
                    Grid.SetColumn(buttonsControl.receiptButton, 1);
                    Grid.SetColumnSpan(buttonsControl.receiptButton, 1);
                }
                else
                {
                    buttonsControl.smsUpdatesButton.IsVisible = false;
                    Grid.SetColumn(buttonsControl.receiptButton, 0);
                    Grid.SetColumnSpan(buttonsControl.receiptButton, 2);
                }

            }


        }
    }
}
