using Talvador.Core;
namespace BELLERIA.Data
{
    /// <summary>
    /// A request for tiemslots
    /// </summary>
    [Endpoint("/{username}/account/timeslots/timezone/{addrId}", Talvador.Core.HttpMethod.Get)]
    public class AccountTimeslotsForReservationRequest : FdRequest
    {
        /// <summary>
        /// time zone of timeslot start and endtimes
        /// </summary>
        public string timezone { get; set; }

        /// <summary>
        /// whether or not to include bad or invalid addresses
        /// </summary>
        public bool excludeaddr { get; set; }

        /// <summary>
        /// timeslotId, if available
        /// </summary>
        public long timeslotId { get; set; }

        /// <summary>
        /// will be used to distinguish which timeslots has to be reset for if coming from different flows.
        /// </summary>
        public string timeslotContext { get; set; }

        /// <summary>
        /// Subs the addrId into the endpoint
        /// </summary>
        /// <param name="endpointUri">the url for the endpoint</param>
        protected override string GetFullEndpoint(string endpointUri)
        {
            // With no reservation address id, {addrId} is replaced by an empty string. This
            // request uses the reservation address, not CurrentAddress.
            string addr = !AddressService.Instance.ReservationAddressId.HasValue ? string.Empty : string.Format("{0}", AddressService.Instance.ReservationAddressId);
            var fullEndpoint = base.GetFullEndpoint(endpointUri).Replace("{addrId}", addr);
            return fullEndpoint;
        }
    }

    /// <summary>
    /// A request for timeslots only
    /// </summary>    
    [Endpoint("/{username}/account/timeslots/{addrId}", Talvador.Core.HttpMethod.Get)]
    public class AccountTimeslotsFdrRequest : FdRequest
    {       
        /// <summary>
        /// Same path without the "timezone" segment, keyed to CurrentAddress, with {addrId} left
        /// empty when there is none.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            string addr = AddressService.Instance.CurrentAddress == null ? string.Empty : string.Format("{0}", AddressService.Instance.CurrentAddress.Id);
            var fullEndpoint = base.GetFullEndpoint(endpointUri).Replace("{addrId}", addr);
            return fullEndpoint;
        }
    }


}
