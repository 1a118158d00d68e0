/*
 * Email subscription flag as sent on the wire, plus a bool view of it.
 */
using System.Runtime.Serialization;

namespace BELLERIA.Data
{
    [DataContract]
    public class GetEmailPreferencesResponse : FdResponse
    {        
        [DataMember(Name = "email_subscribed")]
        public string EmailSubscribed { get; set; }

        /// <summary>
        /// Kept out of serialization. It converts to and from EmailSubscribed through FromYNString
        /// and ToYNString.
        /// </summary>
        [IgnoreDataMember]
	    public bool EmailSubscribedAsBool
	    {
	        get { return EmailSubscribed.FromYNString(); }
            set { EmailSubscribed = value.ToYNString(); }
	    }
	}
}
