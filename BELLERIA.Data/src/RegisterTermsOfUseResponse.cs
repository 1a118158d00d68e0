/*
 * Carries the registration terms text, read from the payload key "Customer Agreement" into a
 * HelpTopicText.
 */
using System.Runtime.Serialization;

using Talvador.Core;

namespace BELLERIA.Data
{
	[DataContract]
	public class RegisterTermsOfUseResponse : FdResponse
	{
        [DataMember(Name = "Customer Agreement")]
        public HelpTopicText DisclaimerText { get; set; }
    }
}
