/*
 * Response carrying one flag for the address's express status.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    public class ExpressEnabledResponse : FdResponse
    {
        public bool ExpressEnabled;
    }
}
