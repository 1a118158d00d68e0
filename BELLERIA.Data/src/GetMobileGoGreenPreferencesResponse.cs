/*
 * Data-contract response mapping "go_green" and "status" to strings, with a derived Success.
 */
using System.Runtime.Serialization;
using Talvador.Core;

namespace BELLERIA.Data
{
    [DataContract]
    public class GetMobileGoGreenPreferencesResponse : FdResponse
    {
        [DataMember(Name = "go_green")]
        public string isGoGreen { get; set; }

        [DataMember(Name="status")]
        public string RequestStatus { get; set; }

        /// <summary>
        /// True for every status except the exact string "FAILED", so a null status, or "failed" in
        /// lower case, counts as success.
        /// </summary>
        [IgnoreDataMember]
        public bool Success { get { return (RequestStatus != "FAILED"); } }
    }
}
