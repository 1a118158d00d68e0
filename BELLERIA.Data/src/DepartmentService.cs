/*
 * Fetches the department list by sending a parameterless GetDepartmentsRequest through the shared
 * FdApiClient and returning its typed response.
 */
using System;
using System.Threading.Tasks;

namespace BELLERIA.Data
{
	public class DepartmentService
	{
		public static DepartmentService Instance = new DepartmentService();

		public async Task<GetDepartmentsResponse> GetDepartmentsAsync()
		{
			var request = new GetDepartmentsRequest();
			return await FdApiClient.Instance.GetResponse<GetDepartmentsResponse>(request);
		}
	}
}
