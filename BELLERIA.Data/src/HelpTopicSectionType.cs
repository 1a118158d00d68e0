/*
 * Help topic sections; None, value 0, is the default.
 */
namespace BELLERIA.Data
{
	public enum HelpTopicSectionType
	{
		None, FAQ, FreshnessGuarantee, CustomerAgreement, PrivacyPolicy, 
	}
}
