/*
 * HttpMethod's Get, Post and Put share values with GET, POST and PUT; Database.InsertOrUpdate
 * stamps LastUpdate on IUpdatableRow rows.
 */
using ServiceStack;
using System;

namespace Talvador.Core
{
	public enum HttpMethod
	{
		GET,
		POST,
		PUT,
		Undefined,
		Get = GET,
		Post = POST,
		Put = PUT,
	}

	public interface IUpdatableRow
	{
		DateTime? LastUpdate { get; set; }
	}

}
