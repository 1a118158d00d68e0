/*
 * Asks whether a delivery address qualifies for express, sending the address fields to a per-user
 * checkout path.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/checkout/isdeliveryaddressexpressenabled/")]
    public class ExpressEnabledRequest : FdRequest
    {
        public string Zipcode;
        public string Address1;
        public string Apartment;
        public string City;
        public string State;
    }
}
