/*
 * Declares GET requests for food safety and about-us help topics. The first returns subsections of
 * HelpTopicText entries, the second returns subsections of plain strings.
 */
using Talvador.Core;
using System.Collections.Generic;
namespace BELLERIA.Data
{
	[Endpoint ("/help/foodSafety", HttpMethod.Get)]
	public class FoodSafetyInfoRequest : FdRequest
	{
	}

	public class FoodSafetyInfoResponse : FdResponse
	{
		public List<HelpTopicSubSection> HelpTopics;
	}

    [Endpoint ("/help/aboutUsFdx", HttpMethod.Get)]
    public class AboutUsFdxRequest : FdRequest
    {
    }

    public class AboutUsFdxResponse : FdResponse
    {
        public List<HelpTopicTextSubSection> HelpTopics;
    }

}
