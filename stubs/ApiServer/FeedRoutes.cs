// Stand-in for the shop's mobile API server, which can't be had here: the home feed and a section's "view all", built from the catalog's modules and the caller's cart.
using BELLERIA.Data;

namespace ApiServer
{
	public static class FeedRoutes
	{
		public static void Map(Api api)
		{
			api.On<HomeRequest>(call =>
			{
				var pageType = call.Request.PageType ?? "";
				if (!call.Catalog.Home.TryGetValue(pageType, out var modules))
					return Api.Error<HomeResponse>("ERR_NOT_FOUND", "There is no page " + pageType + ".");

				var response = new HomeResponse { Config = new List<HomeDetail>(), Data = new Dictionary<string, HomeSection>() };
				foreach (var module in modules)
				{
					response.Config.Add(Detail(module, pageType));
					response.Data[module.Id] = new HomeSection { Products = ModuleProducts(call, module).Select(p => ToHomeProduct(call, p)).ToList() };
				}
				return response;
			});

			// "View all" of one section: the module found by id (in its page when the app names one),
			// with every product of it.
			api.On<HomeSectionRequest>(call =>
			{
				var request = call.Request;
				var found = call.Catalog.Home.Where(page => request.ModuleContainerId == null || page.Key == request.ModuleContainerId)
					.SelectMany(page => page.Value.Select(module => (Page: page.Key, Module: module))).FirstOrDefault(m => m.Module.Id == request.ModuleId);
				if (found.Module == null)
					return Api.Error<HomeSectionResponse>("ERR_NOT_FOUND", "This section is no longer available.");
				return new HomeSectionResponse
				{
					Config = new List<HomeDetail> { Detail(found.Module, found.Page) },
					Data = new Dictionary<string, HomeSection>
					{
						{ found.Module.Id, new HomeSection { Products = ModuleProducts(call, found.Module).Select(p => ToHomeProduct(call, p)).ToList(), AdProducts = new List<HomeProduct>() } },
					},
				};
			});

			api.On<FeedRequest>(call =>
			{
				var pageType = call.Request.PageType ?? "";
				if (!call.Catalog.Home.TryGetValue(pageType, out var modules))
					return Api.Error<FeedResponse>("ERR_NOT_FOUND", "There is no page " + pageType + ".");

				var sections = new List<FeedSection> { new FeedSection { DisplayType = SectionType.Greeting, IsGreeting = true, CaptionText = "GOOD {DAYPART}{COMMANAME}" } };
				sections.AddRange(modules.Select(module => new FeedSection
				{
					DisplayType = SectionType.HorizontalPickList,
					Name = module.Title,
					HeadlineText = module.Title,
					BodyText = module.Subtitle,
					ProductList = ModuleProducts(call, module).Select(p => "Product:" + p.Id).ToList(),
					ImageBanner = new ImageBanner { Name = module.Title, Description = module.Subtitle },
				}));
				return new FeedResponse { Page = new FeedPage { Title = pageType, Type = pageType, Sections = sections } };
			});
		}

		static HomeDetail Detail(HomeModule module, string pageType)
		{
			return new HomeDetail
			{
				ModuleId = module.Id,
				ModuleContainerId = pageType,
				ModuleVirtualCategory = pageType,
				EventSource = pageType,
				SourceType = "PRODUCT_LIST",
				ContentTitle = module.Title,
				SectionContainer = new SectionContainer { Type = "products", HeroTitle = module.Title, HeroSubtitle = module.Subtitle },
			};
		}

		/// <summary>
		/// The module's products that are for sale; with the express toggle on, only express ones.
		/// </summary>
		static IEnumerable<CatalogProduct> ModuleProducts<T>(Call<T> call, HomeModule module)
		{
			var products = module.CategoryId != null ? call.Catalog.ProductsIn(module.CategoryId) : module.ProductIds.Select(call.Catalog.Product).Where(p => p != null);
			return products.Where(p => p.Available && (!call.Session.ExpressContextEnabled || p.ExpressEligible));
		}

		public static HomeProduct ToHomeProduct<T>(Call<T> call, CatalogProduct product)
		{
			var unit = product.SalesUnits.FirstOrDefault() ?? new CatalogSalesUnit { Id = product.ScaleUnit.ToUpperInvariant(), Name = product.ScaleUnit };
			var onSale = product.WasPrice > product.Price;
			return new HomeProduct
			{
				ProductId = product.Id,
				ProductName = (product.Brand + " " + product.Name).Trim(),
				ProductNameNoBrand = product.Name,
				BrandName = product.Brand,
				ProductImage = product.Image,
				ProductDetailImage = product.Image,
				PackageDescription = product.PackageDescription,
				SalesUnitDescrPdp = product.PackageDescription,
				// Out of 10 on the wire, as the product lists send it.
				ExpertRating = product.Rating,
				ShowRatings = product.Rating > 0,
				CatId = product.CatId,
				DepartmentId = call.Catalog.DepartmentOf(product)?.Id,
				SkuCode = product.Sku,
				Price = (double)product.Price,
				WasPrice = onSale ? (double)product.WasPrice : 0,
				SavingString = onSale ? string.Format("SAVE {0:$0.00}", product.WasPrice - product.Price) : null,
				Deal = onSale ? (long)Math.Round(100 * (product.WasPrice - product.Price) / product.WasPrice) : 0,
				ScaleUnit = product.ScaleUnit,
				ConfiguredPrice = (double)(product.Price * unit.Ratio),
				SalesUnit = product.SalesUnits.Select(u => new HomeSalesUnit { Id = u.Id, Name = u.Name, Selected = u == unit }).ToList(),
				SoldBySalesUnit = product.SalesUnits.Count > 1,
				Quantity = new QuantityClass { QMin = 1, QMax = ProductRoutes.MaxQuantity(call, product), QInc = 1 },
				InCartAmount = (long)call.Session.Cart.Lines.Where(l => l.ProductId == product.Id).Sum(l => l.Quantity),
				CouponDisplay = call.Catalog.CouponFor(product.Id) != null,
				Available = ProductRoutes.InStock(call, product),
				AvailableQty = ProductRoutes.InStock(call, product) ? ProductRoutes.MaxQuantity(call, product) : 0,
				ExpressEligible = product.ExpressEligible,
				Alcoholic = product.Alcoholic,
			};
		}
	}
}
