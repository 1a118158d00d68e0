/*
 * Singleton service whose two calls send the acknowledge-warning and verify-age requests through
 * the shared client. Each reports success as the absence of errors in the reply.
 */
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class AlcoholService : FdService
    {
        public static AlcoholService Instance = new AlcoholService();

        public async Task<bool> AcknowledgeAlcoholWarning()
        {
            var response = await FdApiClient.Instance.GetResponse<FdResponse>(new AlcoholAcknowledgeHealthWarningRequest());
            return !response.HasErrors;
        }

        public async Task<bool> VerifyAge()
        {
            var response = await FdApiClient.Instance.GetResponse<FdResponse>(new AlcoholVerifyAgeRequest());
            return !response.HasErrors;
        }
    }
}
