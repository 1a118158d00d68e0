/*
 * Posts a mobile number and three notification choices, with the choices as "Y"/"N" strings. The
 * bool properties convert through the Y/N extensions. Only the string members carry DataMember, so
 * only they are serialized, and SQLite.Ignore excludes the bools from SQLite mapping.
 */
using Talvador.Core;
using System.Runtime.Serialization;
namespace BELLERIA.Data
{
		[Endpoint ("/{username}/account/setorderlevelmobilepreferencesfd/", HttpMethod=HttpMethod.Post)]
		[DataContract]
		public class SetOrderLevelMobilePreferencesRequest : FdRequest
		{
			[DataMember (Name = "mobile_number")]
			public string MobileNumber { get; set; }

			[DataMember (Name = "order_notices")]
			public string OrderNotices { get; set; }

			[DataMember(Name = "offers")]
			public string offers { get; set; }

			[DataMember (Name = "order_exceptions")]
			public string OrderExceptions { get; set; }

			[SQLite.Ignore]
			public bool OrderNoticesAsBool
			{
				// Reads false while the string is null or anything other than "Y". Setting true
				// writes "Y", so a later read gives true.
				get { return OrderNotices.FromYNString(); }
				set { OrderNotices = value.ToYNString(); }
			}

			[SQLite.Ignore]
			public bool OrderoffersAsBool
			{
				get { return offers.FromYNString(); }
				set { offers = value.ToYNString(); }
			}

			[SQLite.Ignore]
			public bool OrderExceptionsAsBool
			{
				get { return OrderExceptions.FromYNString(); }
				set { OrderExceptions = value.ToYNString(); }
			}

		}

		public class SetOrderLevelMobilePreferencesResponse : FdResponse
		{

		}
}
