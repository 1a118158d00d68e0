/*
 * Body of a POST to the payment-method addex endpoint. It carries card fields (expiry month and
 * year, brand, Csv), bank fields (account and routing numbers, bank name, account type, holder)
 * and a billing address. The class only holds values; no property here validates or depends on
 * another.
 */
using Talvador.Core;
using System.Collections.Concurrent;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/paymentmethod/addex/", HttpMethod.Post)]
    public class CheckoutPaymentMethodAddExRequest : FdRequest
    {
        /// <summary>
        /// BillingRef and PaymentMethodId are the only numeric fields, and as longs they are sent
        /// as 0 when left unset.
        /// </summary>
        public long BillingRef { get; set; }
        public long PaymentMethodId { get; set; }
        /// <summary>
        /// Expiry month and year are strings, so their format, such as a leading zero, is whatever
        /// the caller supplies.
        /// </summary>
        public string CardExpMonth { get; set; }
        public string CardExpYear { get; set; }
        public string CardBrand { get; set; }
        public string AccountNumber { get; set; }
        public string AbaRouteNumber { get; set; }
        public string BankName { get; set; }
        public string AccountNumberVerify { get; set; }
        public string BankAccountType { get; set; }
        public string AccountHolder { get; set; }
        public string BillAddress1 { get; set; }
        public string BillAddress2 { get; set; }
        public string BillApt { get; set; }
        public string BillCity { get; set; }
        public string BillState { get; set; }
        public string BillZipCode { get; set; }
        public string PaymentMethodType { get; set; }
        public string Csv { get; set; }
        public string BillingCtry { get; set; }
    }
}
