/*
 * Defines a POST to the account payment init endpoint. The request sends a Type, and the response
 * returns a Type and a Url.
 */
using Talvador.Core;
using System;
using System.Collections.Concurrent;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/payment/init/", HttpMethod.Post)]
    public class InitHPFRequest : FdRequest
    {
        public string Type { get; set; }
    }
    public class InitHPFResponse : FdResponse
    {
        public string Type { get; set; }
        public string Url { get; set; }
    }
}
