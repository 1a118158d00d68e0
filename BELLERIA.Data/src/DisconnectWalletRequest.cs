/*
 * Request for the disconnectWallet route carrying a wallet type and a user id.
 */
using Talvador.Core;


namespace BELLERIA.Data
{
    [Endpoint("/disconnectWallet/", HttpMethod.POST)]
    public class DisconnectWalletRequest : FdRequest
    {
        public string EWalletType { get; set; }
        public string UserId { get; set; }
    }
}
