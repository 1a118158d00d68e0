/*
 * Shared entry point for the self-credit calls. Each method builds the matching request and awaits
 * FdApiClient.Instance.GetResponse for its response type, without catching errors.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
    public class SelfCreditService
    {
        /// <summary>
        /// The parameterless Lazy constructor runs creation once, even when the first reads of
        /// Instance happen concurrently.
        /// </summary>
        private static Lazy<SelfCreditService> _lazyInstance = new Lazy<SelfCreditService>();
        public static SelfCreditService Instance { get { return _lazyInstance.Value; } }
        public async Task<SelfCreditGetOrderHistoryResponse> GetOrderHistory()
        {
            return await FdApiClient.Instance.GetResponse<SelfCreditGetOrderHistoryResponse>(new SelfCreditGetOrderHistoryRequest());
        }
        public async Task<SelfCreditGetOrderDetailsResponse> GetOrderDetails(long orderId)
        {
            return await FdApiClient.Instance.GetResponse<SelfCreditGetOrderDetailsResponse>(new SelfCreditGetOrderDetailsRequest(orderId));
        }

        public async Task<SelfCreditIssueCreditResponse> IssueCredit(long orderId, List<SelfCreditOrderLineParam> orderLineParams, string note)
        {
            return await FdApiClient.Instance.GetResponse<SelfCreditIssueCreditResponse>(
                new SelfCreditIssueCreditRequest(orderId, orderLineParams, note));
        }

        /// <summary>
        /// Same pattern for the credits info call, which takes no arguments.
        /// </summary>
        public async Task<GetCreditsInfoResponse> GetCreditsInfo()
        {
            return await FdApiClient.Instance.GetResponse<GetCreditsInfoResponse>(
                new GetCreditsInfoRequest());
        }
    }
}
