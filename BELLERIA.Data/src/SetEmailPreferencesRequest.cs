/*
 * Sets the account's email subscription, serialized as "email_subscribed".
 */
using Talvador.Core;
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
    [Endpoint ("/{username}/account/setemailpreferences/", HttpMethod.POST)]
    [DataContract]
    public class SetEmailPreferencesRequest : FdRequest
    {
        [DataMember(Name ="email_subscribed")]
		public string EmailSubscribed { get; set; }
    }
}
