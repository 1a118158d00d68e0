/*
 * Defines the request and response for a POST to the user's acknowledge endpoint. AckType and
 * Acknowledge are fixed getters, so callers set only AppSource.
 */
using Talvador.Core;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/acknowledge/", HttpMethod.Post)]
    public class AcknowledgeTermsAndConditionsRequest : FdRequest
    {
        public string AckType { get { return "TC"; } }
        public string AppSource { get; set; }
        public bool Acknowledge { get { return true; } }
    }

    public class AcknowledgeTermsAndConditionsResponse : FdResponse
    {
    }
}
