/*
 * Declares the POST request for the timeslots/reserve route, built from an address id string and a
 * long timeslot id, and the empty response type paired with it.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/timeslots/reserve", HttpMethod.POST)]
    public class AccountTimeslotCTReserveRequest : FdRequest
    {
        public AccountTimeslotCTReserveRequest(string addressid, long deliverytimeslotid)
        {
            AddressId = addressid;
            DeliveryTimeslotId = deliverytimeslotid;
        }

        public string AddressId { get; set; }
        public long DeliveryTimeslotId { get; set; }
    }

    public class AccountTimeslotCTReserveResponse : FdResponse
    {
    }
}
