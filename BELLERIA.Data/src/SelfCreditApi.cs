/*
 * Request and response types for the self-credit calls: order history, details of one order whose
 * id goes into the route, and issuing a credit for chosen order lines with a note.
 */
using System;
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/selfcredit/orders/", HttpMethod.POST)]
    public class SelfCreditGetOrderHistoryRequest : FdRequest
    {
    }

    public class SelfCreditGetOrderHistoryResponse : FdResponse
    {
        public string UserFirstName;
        public string UserLastName;
        public List<SelfCreditOrder> Orders;

        /// <summary>
        /// Null parts become empty strings, so first name "A" and a null last name give "A " with a
        /// trailing space.
        /// </summary>
        public string UserFullName => UserFirstName + " " + UserLastName;
    }
    
    [Endpoint("/selfcredit/orderdetails/{orderid}", HttpMethod.POST)]
    public class SelfCreditGetOrderDetailsRequest : FdRequest
    {
        public long OrderId;

        public SelfCreditGetOrderDetailsRequest(long orderId)
        {
            OrderId = orderId;
        }

        /// <summary>
        /// For order id 12345 the route becomes /selfcredit/orderdetails/12345.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri).Replace("{orderid}", OrderId.ToString());
        }
    }

    public class SelfCreditGetOrderDetailsResponse : FdResponse
    {
        public List<SelfCreditOrderLine> OrderLines;
    }

    [Endpoint("/selfcredit/issuecredit", HttpMethod.POST)]
    public class SelfCreditIssueCreditRequest : FdRequest
    {
        public long OrderId;
        public List<SelfCreditOrderLineParam> OrderLineParams;
        public string Note;

        /// <summary>
        /// Keeps a reference to the caller's list, so later changes to that list show in the
        /// request.
        /// </summary>
        public SelfCreditIssueCreditRequest(long orderId, List<SelfCreditOrderLineParam> orderLineParams, string note)
        {
            OrderLineParams = orderLineParams;
            Note = note;
            OrderId = orderId;
        }
    }

    public class SelfCreditIssueCreditResponse : FdResponse
    {

    }
}
