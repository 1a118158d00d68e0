/*
 * Base types for the e-wallet calls. Requests always send EWalletType "MP", and EWalletEnabled is
 * true for any status except exactly "OFF", including null.
 */
using System.Net.Http;
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    public class MasterPassBaseRequest : FdRequest
    {
        public string EWalletType { get { return "MP"; } }
    }
    public class MasterPassBaseResponse : FdResponse
    {
        public string EWalletStatus { get; set; }
        public string ErrorCode { get; set; }

        public bool EWalletEnabled { get { return EWalletStatus != "OFF"; } }
    }
}
