/*
 * Describes a PUT request that reserves a delivery timeslot, writing DeliveryTimeslotId into the
 * {timeslotid} segment of the endpoint.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/checkout/deliverytimeslot/reserveex/{timeslotid}/", HttpMethod.Put)]
    public class AccountTimeslotsReserveRequest : FdRequest
    {
        public long DeliveryTimeslotId { get; set; }

        protected override string GetFullEndpoint(string endpointUri)
        {
            // The base class fills the template first; only the {timeslotid} placeholder is
            // replaced here.
            return base.GetFullEndpoint(endpointUri).Replace("{timeslotid}", DeliveryTimeslotId.ToString());
        }
    }

    public class AccountTimeslotsReserveResponse : FdResponse { }
}
