/*
 * Handles the add-to-cart action for sponsored items on the product details page, as one part of a
 * partial class.
 */
using FFImageLoading.Transformations;
using SharedForms.Interfaces;
using SharedForms.Models;
using SharedForms.Services;
using SharedForms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using FFImageLoading.Forms;
using Xamarin.Essentials;
using static SharedForms.Interfaces.FormsHelperMethods;

namespace SharedForms.Views
{
    public partial class ProductDetailsPage : ContentPage
    {
        private void AddToCartSponsoredClick(AnimationButtonParams buttonParams)
        {
            // The button parameters pass through unchanged, with no checks added here.
            FormsHelper.AddToCart(buttonParams);
        }
    }
}
