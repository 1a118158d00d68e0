/*
 * Empty response; SetExpressContextEnabled awaits it only to know the call completed.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    public class SetExpressContextEnabledResponse : FdResponse
    {
    }
}
