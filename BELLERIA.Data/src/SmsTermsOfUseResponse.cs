/*
 * Carries the SMS terms text, read from the payload key "SMS Terms Of Use" into a HelpTopicText.
 */
using System.Runtime.Serialization;

using Talvador.Core;

namespace BELLERIA.Data
{
	[DataContract]
	public class SmsTermsOfUseResponse : FdResponse
	{
        [DataMember(Name = "SMS Terms Of Use")]
        public HelpTopicText DisclaimerText { get; set; }
    }
}
