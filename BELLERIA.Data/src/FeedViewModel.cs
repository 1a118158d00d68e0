/*
 * Holds the feed's sections as a public list field, null until assigned.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public class FeedViewModel
	{
		public List<FeedSection> Sections;
	}
}
