namespace BELLERIA.Data
{
    /// <summary>
    /// A response to a GetNextAvailableTimeslotRequest.
    /// </summary>
    public class GetNextAvailableTimeslotResponse : FdResponse
    {
        /// <summary>
        /// These are public fields, not properties, unlike the other responses.
        /// </summary>
        public string end;
        public long endDate;
    }
}
