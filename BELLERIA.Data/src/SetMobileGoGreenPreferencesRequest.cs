/*
 * Data-contract POST request that sends HasAcknowledgedGoGreen as a bool under the name
 * "go_green".
 */
using Talvador.Core;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/account/setmobilegogreenpreferences/", HttpMethod.POST)]
    [DataContract]
    public class SetMobileGoGreenPreferencesRequest: FdRequest
    {
        [DataMember(Name = "go_green")]
        public bool HasAcknowledgedGoGreen { get; set; }
    }
}
