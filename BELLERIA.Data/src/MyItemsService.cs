/*
 * Thin static wrappers that each send one my-items request through FdApiClient.Instance and return
 * the typed response unchanged, with no caching or fallback. The department-based calls copy the
 * given id into the request's DepartmentId.
 */
using System.Threading.Tasks;
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
	public static class MyItemsService
	{
		static MyItemsService ()
		{
		}

		public static async Task<MyItemsResponse> GetItems ()
		{
			var response = await FdApiClient.Instance.GetResponse<MyItemsResponse> (new MyItemsRequest ());
			return response;
		}

		public static async Task<MyItemsWithCategoriesResponse> GetItemsWithCategories ()
		{
			var response = await FdApiClient.Instance.GetResponse<MyItemsWithCategoriesResponse> (new MyItemsWithCategoriesRequest ());
			return response;
		}

		public static async Task<PastPurchasesResponse> GetPastPurchases(String deptId)
		{
			// For past purchases, the department id goes into the URL path rather than the body.
			// It is checked with ValidatePropertyFilled when the endpoint is built.
			var response = await FdApiClient.Instance.GetResponse<PastPurchasesResponse> (new PastPurchasesRequest(){DepartmentId = deptId});
			return response;
		}

		public static async Task<MyDepartmentsResponse> GetMyDepartments()
		{
			var response = await FdApiClient.Instance.GetResponse<MyDepartmentsResponse> (new MyDepartmentsRequest ());
			return response; 
		}

		public static async Task<MyProductsForDepartmentResponse> GetMyProductsForDepartment(string departmentId)
		{
			var response = await FdApiClient.Instance.GetResponse<MyProductsForDepartmentResponse> (new MyProductsForDepartmentRequest(){DepartmentId = departmentId});
			return response; 
		}
	}
}
