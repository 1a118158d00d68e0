/*
 * Response for the wallet status call, with no fields beyond MasterPassBaseResponse.
 */
namespace BELLERIA.Data
{
    public class MasterPassStatusResponse: MasterPassBaseResponse
    {
    }
}
