/*
 * Static wrappers that send the pick-list requests through the shared API client and return the
 * typed responses.
 */
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class PickListService
    {
        public static async Task<PicksListResponse> PicksList(string pickListId)
        {
            return  await FdApiClient.Instance.GetResponse<PicksListResponse> (new PicksListRequest
            {
                ListId = pickListId
            });
        }

        public static async Task<PicksListGetAllResidentialResponse> GetResidentialPicksList()
        {
            return await FdApiClient.Instance.GetResponse<PicksListGetAllResidentialResponse>(new PicksListGetAllResidentialRequest());
        }
    }
}
