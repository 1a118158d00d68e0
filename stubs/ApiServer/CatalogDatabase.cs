// Stand-in for the shop's mobile API server, which can't be had here: the catalog database the app downloads (Database.db, zipped, with its update stamp), built from the catalog at start.
using System.Globalization;
using System.IO.Compression;
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using SQLite;

namespace ApiServer
{
	/// <summary>
	/// The app reads "&lt;MiddleTierUrl&gt;DBLastUpdate.&lt;key&gt;.txt" ("stamp|V6"; a version above its
	/// own makes it ask for an app update) and then "&lt;MiddleTierUrl&gt;Database.db.&lt;key&gt;.V6.zip",
	/// whose entry "Database.db" holds its tables Category, Product, SkuInfo and GroupInfo.
	/// </summary>
	public static class CatalogDatabase
	{
		public const string MiddleTier = "/middletier";
		/// <summary>
		/// The database version the app reads (DatabaseService.CurrentVersion).
		/// </summary>
		public const string Version = "V6";
		public const string EntryName = "Database.db";

		public static void Map(Api api, WebApplication app)
		{
			var catalog = api.Catalog;
			var zip = Zip(catalog);
			// Built once: the catalog does not change while the server runs, so neither does the stamp.
			var stamp = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "|" + Version;

			app.MapGet(MiddleTier + "/DBLastUpdate.{key}.txt", (string key) =>
				key == catalog.Store.CatalogKey ? Results.Text(stamp) : Results.NotFound());
			app.MapGet(MiddleTier + "/Database.db.{key}." + Version + ".zip", (string key) =>
				key == catalog.Store.CatalogKey ? Results.File(zip, "application/zip", "Database.db." + key + "." + Version + ".zip") : Results.NotFound());
		}

		/// <summary>
		/// The zip the app downloads, with the database built from the catalog.
		/// </summary>
		public static byte[] Zip(Catalog catalog)
		{
			var path = Path.Combine(Path.GetTempPath(), "evderio-catalog-" + Guid.NewGuid().ToString("N") + ".db");
			try
			{
				Build(catalog, path);
				using var memory = new MemoryStream();
				using (var archive = new ZipArchive(memory, ZipArchiveMode.Create, true))
				using (var entry = archive.CreateEntry(EntryName).Open())
				using (var file = File.OpenRead(path))
					file.CopyTo(entry);
				return memory.ToArray();
			}
			finally
			{
				File.Delete(path);
			}
		}

		/// <summary>
		/// SQLiteConnection.CreateTable, but a column sqlite-net can't map (SkuInfo.Coupon, an
		/// ECoupon it is not told to ignore) is declared without a type and left empty; the app
		/// reads it back as null.
		/// </summary>
		static void CreateTable<T>(SQLiteConnection db)
		{
			var map = db.GetMapping<T>();
			var columns = map.Columns.Select(column =>
			{
				try
				{
					return Orm.SqlDecl(column, true, false);
				}
				catch (NotSupportedException)
				{
					return "\"" + column.Name + "\"";
				}
			});
			db.Execute("create table \"" + map.TableName + "\" (" + string.Join(", ", columns) + ")");
		}

		/// <summary>
		/// Writes the app's own mapped classes: departments (Depth 0, their categories listed) and
		/// categories (Depth 1, their products listed), products, their SKUs and the group sales.
		/// </summary>
		public static void Build(Catalog catalog, string path)
		{
			using var db = new SQLiteConnection(path, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite, true);
			CreateTable<Category>(db);
			CreateTable<Product>(db);
			CreateTable<SkuInfo>(db);
			CreateTable<GroupInfo>(db);

			db.RunInTransaction(() =>
			{
				foreach (var department in catalog.Departments)
				{
					// Empty (not null) Products: the app's search reads it for every matching category.
					db.Insert(new Category { CatId = department.Id, Name = department.Name, Depth = 0, Categories = string.Join(",", department.Categories.Select(c => c.Id)), Products = "" });
					foreach (var category in department.Categories)
					{
						var ids = catalog.Products.Where(p => p.CatId == category.Id).Select(p => p.Id);
						db.Insert(new Category { CatId = category.Id, ParentCategory = department.Id, Name = category.Name, SectionName = department.Name, Depth = 1, Categories = "", Products = string.Join(",", ids), HitCount = ids.Count() });
					}
				}
				// The node the pick list "picks_love" opens (PicksListBanner.GetProductList).
				db.Insert(new Category { CatId = CategoryIds.FreshDeals, Name = "Fresh Deals", Depth = 1, Categories = "", Products = string.Join(",", catalog.Deals().Select(p => p.Id)) });

				foreach (var product in catalog.Products)
				{
					// Stock at start: the products that run short are sold a few at a time.
					var stock = product.Available ? (Shop.Stock.TryGetValue(product.Id, out var left) ? left : Shop.Plenty) : 0;
					var most = (int)Math.Max(1, Math.Min(ProductRoutes.QuantityMaximum, stock));
					db.Insert(new Product
					{
						ProdId = product.Id,
						FullName = product.FullName,
						BrandTags = product.Brand ?? "",
						Tags = string.Join(",", product.Tags),
						// The app puts its image host (ending in /media) before these.
						Images = product.Image.Replace("/media/", "/"),
						Description = product.Description,
						HighestDealPercentage = ProductRoutes.Deal(product),
						AvailableQty = stock > 0 ? most : 0,
						QuantityMaximum = most,
						QuantityText = product.PackageDescription,
					});
					var unit = product.DefaultSalesUnit;
					var group = catalog.GroupSaleFor(product.Id);
					db.Insert(new SkuInfo
					{
						ProdId = product.Id,
						Sku = product.Sku,
						// The regular price, and the sale price when on sale, of each ScaleUnit.
						BasePrice = product.OnSale ? product.WasPrice : product.Price,
						PromoPrice = product.OnSale ? product.Price : null,
						SalesUnit = product.ScaleUnit.ToUpperInvariant(),
						BasePriceUnit = product.ScaleUnit,
						SalesUnitDesc = product.PackageDescription,
						// The app writes it as "($" + this + ")".
						UnitPriceText = unit.Ratio != 1 ? string.Format(CultureInfo.InvariantCulture, "{0:0.00}/{1}", product.Price * unit.Ratio, unit.Name) : null,
						Rating = product.Rating > 0 ? product.Rating : null,
						Freshness = product.CatId.StartsWith("fru") || product.CatId.StartsWith("veg") ? 5 : null,
						Taxable = product.Alcoholic,
						AlcoholType = product.AlcoholType == "Beer" ? AlcoholType.Beer : product.AlcoholType == "WineSpirits" ? AlcoholType.WineSpirits : product.Alcoholic ? AlcoholType.WineSpirits : null,
						GroupId = group?.Id,
						Available = (int)(product.Available ? AvailableEnum.Available : AvailableEnum.TemporarilyUnavailable),
						Inventory = (int)stock,
						LimitedQuantity = Shop.Stock.ContainsKey(product.Id),
					});
				}

				// The DeliveryPass plans are products too (one each): the plans page and GetAllDeliveryPassProducts look them up by id.
				foreach (var plan in catalog.DeliveryPasses)
				{
					db.Insert(new Product { ProdId = plan.Id, FullName = plan.Title, BrandTags = "", Tags = "", Images = "", Description = plan.Title, AvailableQty = 1, QuantityMaximum = 1 });
					db.Insert(new SkuInfo { ProdId = plan.Id, Sku = plan.Id, BasePrice = plan.TotalPrice, SalesUnit = "EA", BasePriceUnit = "ea", Available = (int)AvailableEnum.Available, Inventory = 1 });
				}

				foreach (var group in catalog.GroupSales)
					db.Insert(new GroupInfo { GroupId = group.Id, Description = group.Description, Price = group.Price, MinQty = group.MinQty });
			});
		}
	}
}
