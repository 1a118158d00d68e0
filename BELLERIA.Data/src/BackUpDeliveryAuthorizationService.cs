/*
 * Declares a parameterless GET help request and its response, which reads the backup delivery
 * authorization text from a serialized member whose name contains spaces.
 */
using Talvador.Core;
using System.Runtime.Serialization;
namespace BELLERIA.Data
{
    [Endpoint ("/help/backupdeliveryauthorization", HttpMethod.Get)]
    public class BackUpDeliveryAuthorizationRequest: FdRequest
    {
    }

    [DataContract]
    public class BackUpDeliveryAuthorizationResponse: FdResponse
    {

    [DataMember (Name = "Backup Delivery Authorization")]
    public HelpTopicText BackupText { get; set; }
    }
}
