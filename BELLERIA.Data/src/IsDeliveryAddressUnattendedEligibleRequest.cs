/*
 * POST request under a {username} path carrying the address parts (zip, street, apartment, city,
 * state), with a response holding one UnattendedDelivery flag.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/checkout/isdeliveryaddressunattended/", HttpMethod.POST)]
    public class IsDeliveryAddressUnattendedEligibleRequest : FdRequest
    {
        public string Zipcode { get; set; }
        public string Address1 { get; set; }
        public string Apartment { get; set; }
        public string City { get; set; }
        public string State { get; set; }
    }

    public class IsDeliveryAddressUnattendedEligibleResponse : FdResponse
    {
        public bool UnattendedDelivery;
    }
}
