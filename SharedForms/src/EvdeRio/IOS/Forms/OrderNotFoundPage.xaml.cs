/*
 * A Xamarin.Forms page built from its XAML, whose handler hands navigation back to whoever created
 * it through a delegate.
 */
using System;
using Xamarin.Forms;

namespace EvdeRio.IOS.Forms
{
    public partial class OrderNotFoundPage : ContentPage
    {
        /// <summary>
        /// If the caller leaves this null, the handler does nothing.
        /// </summary>
        public Action OpenMyOrdersAction;

        public OrderNotFoundPage()
        {
            InitializeComponent();
        }

        void ClosePage(object sender, EventArgs e)
        {
        }

        void OpenMyOrdersPage(object sender, EventArgs e)
        {
            OpenMyOrdersAction?.Invoke();
        }
    }
}
