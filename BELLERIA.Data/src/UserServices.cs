/*
 * Declares a GET request whose response returns the user's first and last name, and a POST request
 * carrying new first and last names.
 */
using System;
using Talvador.Core;
namespace BELLERIA.Data
{
	[Endpoint("/user/name/",HttpMethod.Get)]
	public class UserAcountGetNameRequest:FdRequest
	{


	}

	public class UserAccountGetNameResponse:FdResponse
	{
		public String FirstName {
			get;
			set;
		}

		public String LastName {
			get;
			set;
		}
	}

	[Endpoint("/user/name/set/",HttpMethod.Post)]
	public class UserAcountSetNameRequest:FdRequest
	{
		public String FirstName {
			get;
			set;
		}

		public String LastName {
			get;
			set;
		}
	}
}
