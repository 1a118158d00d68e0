using Talvador.Core;

namespace BELLERIA.Data
{
    /// <summary>
    /// A request to get the next available timeslot for the current user.
    /// </summary>
    [Endpoint("/{username}/account/getNextAvailableTimeslot/", Talvador.Core.HttpMethod.Get)]
    public class GetNextAvailableTimeslotRequest : FdRequest
    {
    }
}
