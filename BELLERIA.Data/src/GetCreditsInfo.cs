/*
 * Declares a GET request whose endpoint path contains the username, and a response type carrying
 * sort settings, pending and approved credit lists, and three float totals.
 */
using System.Collections.Generic;
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/{username}/account/credits/", HttpMethod.Get)]
	public class GetCreditsInfoRequest : FdRequest
	{
	}

	public class GetCreditsInfoResponse : FdResponse
	{
		public string Sort {
			get;
			set;
		}

		public string Dir {
			get;
			set;
		}

		public List<SelfCreditCreditDetails> PendingCredits {
			get;
			set;
		}

		public List<SelfCreditCreditDetails> ApprovedCredits {
			get;
			set;
		}

		public float TotalAmount {
			get;
			set;
		}

		public float TotalAmountFD {
			get;
			set;
		}

		public float TotalAmountFK {
			get;
			set;
		}
	}
}
