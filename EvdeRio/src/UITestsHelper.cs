/*
 * Lets UI tests drive app state directly through one string command. SetupAppForTest splits the
 * command into a test name and a step argument, then calls the matching helper. The helpers log in
 * or out, register, clear the cart, add a product, address or payment, or report banner texts.
 * Most helpers are async void, so SetupAppForTest returns before their service calls finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELLERIA.Data;
using Talvador.Core;

namespace EvdeRio
{
    public class UITestsHelper
    {
        public static UITestsHelper Instance = new UITestsHelper();
        /// <summary>
        /// These lists are not filled here; GetBannerList reads PicksList when it has been set.
        /// </summary>
        public List<PicksListBanner> PicksList;
        public List<Category> ShopList;

        /// <summary>
        /// arg1:testName
        /// arg2:StepNumber
        /// </summary>
        /// <param name="testName_stepNumber">Test name.</param>
        public string SetupAppForTest(string testName_stepNumber)
        {
            // Only the first two '_' pieces are used. For example, "Login_user-pass" gives test
            // name "Login" and step "user-pass". A command without '_' has no second piece, and
            // t[1] throws IndexOutOfRangeException.
            var t = testName_stepNumber.Split('_');
            var testName = t[0];
            var stepNumber = t[1];
            if (testName == "Login")
            {
                Login(stepNumber);
                return null;
            }

            // GetBannerList is the only command that returns data. The other known names return
            // null, and an unknown name returns an empty string.
            if (testName == "GetBannerList")
            {
                return GetBannerList();
            }
            if (testName == "EmptyCart")
            {
                EmptyCart(stepNumber);
                return null;
            }

            if (testName == "AddProductWithQty")
            {
                AddProductWithQty(stepNumber);
                return null;
            }

            if (testName == "Register")
            {
                Register(stepNumber);
                return null;
            }

            if (testName == "AddPaymentMethod")
            {
                AddPaymentMethod();
                return null;
            }

            if (testName == "AddAddress")
            {
                AddAddress();
                return null;
            }

            if (testName == "Logout")
            {
                Logout(stepNumber);
                return null;
            }

            return "";
        }

        /// <summary>
        /// UserData is "name-password", split on '-'. Account data is initialized, the user logs
        /// in, the cart is cleared, and then account data is initialized again.
        /// </summary>
        public async void Login(string UserData)
        {
            var tempArray = UserData.Split('-');
            var UserName = tempArray[0];
            var Password = tempArray[1];
            await AccountService.Instance.InitializeWithCancellationToken(new System.Threading.CancellationTokenSource());
            await AccountService.Instance.Login(UserName, Password);
            await CartService.Instance.RemoveAll();
            await AccountService.Instance.InitializeWithCancellationToken(new System.Threading.CancellationTokenSource());

        }

        public async void Logout(string UserData)
        {
            await AccountService.Instance.Logout(true);
        }

        public async void EmptyCart(string UserData)
        {
            await CartService.Instance.RemoveAll();
        }


        /// <summary>
        /// Joins each banner's PrimaryText with commas, so banners "A" and "B" give "A,B". It
        /// returns null when PicksList is not set and an empty string for an empty list.
        /// </summary>
        private string GetBannerList()
        {
            if (this.PicksList != null)
            {
                List<string> list = new List<string>();
                foreach (PicksListBanner banner in this.PicksList)
                {
                    list.Add(banner.PrimaryText);
                }
                return string.Join(",", list);
            }

            return null;
        }

        public static async void AddProductWithQty(string stepNumber)
        {
            // Only step "1" adds anything; any other step value does nothing.
            if (stepNumber == "1")
            {
                //add Strawberries 15lbs
                ProductConfiguration product = new ProductConfiguration(new Product() { ProdId = "br_strwbrry_or" })
                {
                    Quantity = 15m
                };

                await CartService.Instance.AddToCart(product);
            }
        }

        public async void Register(string stepNumber)
        {
            // The email address embeds the current time to the second, so each run registers a new
            // account. Two calls within the same second build the same address.
            var Time = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            var newUserID = "testuser" + Time + "@test.com";
            await AccountService.Instance.Logout(false);
            await AccountService.Instance.Register(newUserID, "123456");
            await AccountService.Instance.InitializeAllUserData();
        }



        public static async void AddAddress()
        {
            var serviceAddress = new Address()
            {
                Id = null,
                FirstName = "Back door",
                LastName = "Add",
                Street1 = "10 Sample street",
                Street2 = "",
                Apartment = "",
                City = "BROOKLYN",
                State = "NY",
                PostalCode = "11201",
                Doorman = false,
                PhoneFormatted = "(555) 555-0100"
            };
            // Errors from saving are caught and ignored, so this command reports nothing either
            // way.
            try
            {
                await AddressService.Instance.SaveAddress(serviceAddress);
            }
            catch (Exception)
            {
            }
        }

        public static async void AddPaymentMethod()
        {
            var paymentAddress = new Address()
            {
                Street1 = "10 SAMPLE ST",
                Street2 = "",
                Apartment = "",
                City = "Brooklyn",
                State = "NY",
                PostalCode = "11201",
                Country = "US"
            };

            var payment = new Payment
            {
                BillingRef = 0,
                ExpirationMonth = 12,
                ExpirationYear = 2028,
                CardType = "VISA",
                AccountNumber = "4444 4444 4444 4448",
                AccountNumberVerify = "4444 4444 4444 4448",
                AccountHolder = "Back door",
                PaymentMethodType = "CC",
                Csv = "410",
                BillingAddress = paymentAddress
            };

            // Unlike AddAddress, this method does not catch failures from the service call.
            await PaymentService.Instance.AddPayment(payment);
        }



    }
}
