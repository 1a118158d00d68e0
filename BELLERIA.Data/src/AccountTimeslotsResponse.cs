namespace BELLERIA.Data
{
    /// <summary>
    /// A response to an AccountTimeslotsRequest.
    /// </summary>
    public class AccountTimeslotsResponse : FdResponse
    {
        /// <summary>
        /// The response payload for an AccountTimeslotsRequest.
        /// </summary>
        public bool EligibleForPreReservation { get; set; }
        public DeliveryTimeslots DeliveryTimeslots { get; set; }
    }
}
