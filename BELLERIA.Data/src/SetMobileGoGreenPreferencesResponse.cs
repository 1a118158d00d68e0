/*
 * Data-contract response reading "status", with a derived Success that is not serialized.
 */
using System.Runtime.Serialization;
using Talvador.Core;

namespace BELLERIA.Data
{
    [DataContract]
    public class SetMobileGoGreenPreferencesResponse : FdResponse
    {
        [DataMember(Name = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Only the exact string "SUCCESS" counts, so a null status means failure.
        /// </summary>
        [IgnoreDataMember]
        public bool Success { get { return (Status == "SUCCESS"); } }
    }
}
