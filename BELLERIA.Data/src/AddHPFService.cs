/*
 * Defines a POST to the account payment completion endpoint. Type, uID and Code go out, and a
 * Payment, a Url or an ErrString may come back.
 */
using Talvador.Core;
using System;
using System.Collections.Concurrent;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/payment/complete/", HttpMethod.Post)]
    public class AddHPFRequest : FdRequest
    {
        public string Type { get; set; }
        public string uID { get; set; }
        public string Code { get; set; }
    }

    public class AddHPFResponse : FdResponse
    {
        public Payment PaymentMethod { get; set; }
        public string Url { get; set; }
        public string ErrString { get; set; }
    }
}
