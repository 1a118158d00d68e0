// Stand-in for the shop's mobile API server, which can't be had here: the shop's catalog key, departments and their categories.
using BELLERIA.Data;

namespace ApiServer
{
	public static class BrowseRoutes
	{
		public static void Map(Api api)
		{
			api.On<GetDepartmentsRequest>(call => new GetDepartmentsResponse
			{
				Departments = call.Catalog.Departments.Select(d => new Department
				{
					Id = d.Id,
					Name = d.Name,
					ItemType = GroupItemType.GroupItemTypeDepartment,
					Icon = new Image { Type = "icon", Source = d.Icon },
				}).ToList(),
			});

			// One catalog serves every address here; the app downloads its database by this key.
			api.On<GetCatalogKeyForAddressRequest>(call => new GetCatalogKeyForAddressResponse { Key = call.Catalog.Store.CatalogKey });

			// BrowseCategoryRequest shares this route and reads the same Categories.
			api.On<BrowseDepartmentCategoriesRequest>(call =>
			{
				var department = call.Catalog.Departments.FirstOrDefault(d => d.Id == call.Request.Department);
				if (department == null)
					return Api.Error<BrowseDepartmentCategoriesResponse>("ERR_NOT_FOUND", "This department is not available.");
				return new BrowseDepartmentCategoriesResponse
				{
					Categories = department.Categories.Select(c => new DepartmentCategory { Id = c.Id, Name = c.Name }).ToList(),
				};
			});
		}
	}
}
