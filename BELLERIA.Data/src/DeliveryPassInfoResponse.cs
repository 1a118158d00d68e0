/*
 * Response for delivery pass details. Dates and the auto-renew flag arrive as strings, amounts as
 * doubles, ids as longs, and the order count as an int.
 */
using System;

namespace BELLERIA.Data
{
    public class DeliveryPassInfoResponse : FdResponse
    {  
        public string Name;
        public string DeliveryPassStatus;
        public string Description;
        public string PurchaseDate;
        public string ExpDate;
        public string HasAutoRenewDP;
        public string AutoRenewalDate;
        public Double DPSavings;
        public Double PricePaid;
        public long DefaultPaymentMethodPK;
        public long OriginalOrderId;
        public bool IsMidweekPass;
        public int NumberOfOrders;
    }
}
