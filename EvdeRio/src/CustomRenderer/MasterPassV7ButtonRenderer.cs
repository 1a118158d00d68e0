/*
 * Shows a Mastercard checkout button for a MasterPassV7Button element. When the element attaches,
 * the renderer reads the element's mpresponse, initializes the shared CommerceWebSdk with US
 * locale, the merchant checkout id, an environment URL and four card types, and then asks the SDK
 * for a checkout button bound to this renderer as its ICheckoutCallback. When the SDK calls
 * GetCheckoutRequest, a request is built from the stored cart id and amount and checkout starts.
 */
using System.Collections.Generic;
using Android.Content;
using Com.Mastercard.Commerce;
using BELLERIA.Data;
using Java.Util;
using SharedForms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(SharedForms.Controls.MasterPassV7Button), typeof(EvdeRio.CustomRenderer.MasterPassV7ButtonRenderer))]
namespace EvdeRio.CustomRenderer
{
    public class MasterPassV7ButtonRenderer : ViewRenderer, ICheckoutCallback
    {
        Context context;
        MasterPassCheckoutResponseV7 mpresponse;
        public MasterPassV7ButtonRenderer(Context context) : base(context)
        {
            this.context = context;     
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);
            if(e.NewElement != null)
            {                
                var mpv7Button = e.NewElement as MasterPassV7Button;
                // Keeps the response for GetCheckoutRequest, which the SDK calls later, after the
                // button is tapped.
                mpresponse = mpv7Button.mpresponse;
                SetupMasterPassV7();
                CheckoutButton button = CommerceWebSdk.Instance.GetCheckoutButton(this);
                button.SetPadding(0, 0, 0, 0);
                button.SetAdjustViewBounds(true);
                SetNativeControl(button);
            }
        }

        /// <summary>
        /// Must run before GetCheckoutButton, since the button and the later checkout use the SDK
        /// instance configured here.
        /// </summary>
        void SetupMasterPassV7()
        {
            Locale locale = Locale.Us;
            string merchantCheckoutId = mpresponse.MerchantCheckoutId;
            string masterPassEnvironment = "https://src.mastercard.com/srci/";
            List<CardType> cardTypes = new List<CardType>();
            cardTypes.Add(CardType.Visa);
            cardTypes.Add(CardType.Master);
            cardTypes.Add(CardType.Amex);
            cardTypes.Add(CardType.Discover);
            CommerceConfig config = new CommerceConfig(locale, merchantCheckoutId, masterPassEnvironment, cardTypes);

            CommerceWebSdk.Instance.Initialize(context, config);
        }

        /// <summary>
        /// Does nothing unless both Amount and CartId are non-empty; when they are, checkout is
        /// started directly on the SDK instance.
        /// </summary>
        public void GetCheckoutRequest(ICheckoutCallbackCheckoutRequestListener p0)
        {
            if (!string.IsNullOrEmpty(mpresponse?.Amount))
            {
                if (!string.IsNullOrEmpty(mpresponse?.CartId))
                {
                    string cartId = mpresponse.CartId;
                    // Parsed with the invariant culture, so "12.50" reads as 12.5 on any device
                    // locale; a non-numeric string throws FormatException.
                    double transactionAmount = System.Convert.ToDouble(mpresponse.Amount, System.Globalization.CultureInfo.InvariantCulture);
                    // Zero or negative amounts are raised to the minimum of 0.01, so "0" or "-3"
                    // are sent as 0.01.
                    if (transactionAmount <= 0)
                    {
                        transactionAmount = 0.01;
                    }
                    // Currency is fixed to USD and the shipping address step is suppressed.
                    CheckoutRequest request = new CheckoutRequest.Builder()
                            .CartId(cartId)
                            .Amount(transactionAmount)
                            .Currency("USD")
                            .SuppressShippingAddress(true)
                            .Build();
                    CommerceWebSdk.Instance.Checkout(request);
                }
            }
        }
    }
}
