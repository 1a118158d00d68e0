/*
 * Abstract base request whose EWalletType is the fixed read-only value "PP".
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    public abstract class PayPalBaseRequest : FdRequest
    {
        public string EWalletType { get { return "PP"; } }
    }
    
}
