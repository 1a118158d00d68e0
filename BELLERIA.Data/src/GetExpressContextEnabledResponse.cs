/*
 * Holds the server's express context flag, which SyncExpressContext copies locally.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    public class GetExpressContextEnabledResponse : FdResponse
    {
        public bool ExpressContextEnabled;
    }
}
