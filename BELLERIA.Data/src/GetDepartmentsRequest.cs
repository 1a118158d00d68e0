/*
 * Parameterless request addressed to the browse departments endpoint.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
	[Endpoint("/browse/departments/")]
	public class GetDepartmentsRequest : FdRequest
	{
	}
}
