/*
 * Sets a new PaymentsVM as the page's binding context, and defines a list type that carries a
 * payment-type label.
 */
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using EvdeRio.IOS.Forms;
using System.Collections.Generic;
using Xamarin.Forms;
using SharedForms.Helpers;
using SharedForms.ViewModels;

namespace SharedForms.Views
{
	public partial class PaymentsPage : ContentPage
	{
		public PaymentsPage()
		{
			BindingContext = new PaymentsVM();
			Grid.SetRowSpan(progressOverlay, 4);
			Grid.SetColumnSpan(progressOverlay, 2);
			NavigationPage.SetBackButtonTitle(this, "Back");
		}
    }
    /// <summary>
    /// Payment is a type parameter, so a section can hold any element type.
    /// </summary>
    public class PaymentSection<Payment> : List<Payment>
    {
        public string PaymentType { get; set; }
        /// <summary>
        /// Returns the list itself.
        /// </summary>
        public List<Payment> Payments => this;
    }
}
