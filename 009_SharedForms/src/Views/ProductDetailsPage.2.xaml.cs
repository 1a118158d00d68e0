using BELLERIA.ApiService.Models.Get.AdsAndProducts;
using BELLERIA.ApiService.Models.Get.Products;
using BELLERIA.ApiService.Service.Methods;
using BELLERIA.CrossPlatform;
using BELLERIA.CrossPlatform.Helpers;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using SharedForms.Interfaces;
using SharedForms.Models;
using SharedForms.Services;
using SharedForms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Newtonsoft.Json;
using FFImageLoading.Forms;
using BELLERIA.ApiService.MethodQueries.GetQueries;
using BELLERIA.ApiService.MethodQueries.AddToCartQueries;
using BELLERIA.ApiService.MethodQueries.RemoveQueries;
using Acr.UserDialogs;
using SharedForms.Resources.Strings;
using static SharedForms.Resources.Style.Theme;
using SharedForms.Helpers.CustomRenderer;
using SharedForms.Helpers.CustomRenderer.Views;
using Xamarin.Essentials;
using static BELLERIA.CrossPlatform.Constants.Constants;
using BELLERIA.CrossPlatform.Controls.CustomSliders;
using SharedForms.Interfaces.FormsHelperMethods;
using BELLERIA.ApiService.Service;
using SharedForms.Helpers.CommandHelper;

namespace SharedForms.Views
{
    public partial class ProductDetailsPage : ContentPage
    {
        /// <summary>
        /// Handler for the add-to-cart button on a sponsored item. It does no work of its own and
        /// hands every tap straight to the shared helper, so cart behaviour for sponsored items
        /// stays the same as wherever else that helper is used.
        /// </summary>
        private void AddToCartSponsoredClick(AnimationButtonParams buttonParams)
        {
            // The button's parameters are passed on unchanged and unchecked here, so a null or
            // incomplete value reaches the helper as is.
            FormsHelper.AddToCart(buttonParams);
        }
    }
}
