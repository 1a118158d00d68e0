// Stand-in for the shop's mobile API server, which can't be had here: product details, prices, pair-its, coupons, fresh deals and the smart store carousels.
using BELLERIA.Data;

namespace ApiServer
{
	public static class ProductRoutes
	{
		public const int QuantityMaximum = 99;

		public static void Map(Api api)
		{
			api.On<ProductDetailsRequest>(call =>
			{
				var product = call.Catalog.Product(call.Route("prodid"));
				if (product == null)
					return Api.Error<ProductDetail>("ERR_PRODUCT_NOT_FOUND", "This product is no longer available.");
				return Detail(call, product);
			});

			api.On<MultiProductDetailsRequest>(call =>
			{
				var products = (call.Request.Ids ?? new string[0]).Select(call.Catalog.Product).Where(p => p != null).Select(p => Detail(call, p)).ToList();
				return new MultiProductDetailsResponse { Products = products, NoOfProducts = products.Count };
			});

			api.On<RecommendedProductsRequest>(call =>
			{
				var product = call.Catalog.Product(call.Route("prodid"));
				if (product == null)
					return Api.Error<RecommendedProductsResponse>("ERR_PRODUCT_NOT_FOUND", "This product is no longer available.");
				return new RecommendedProductsResponse
				{
					PairItProductIds = product.PairIts.Select(call.Catalog.Product).Where(p => p != null && InStock(call, p) && Shown(call, p)).Select(p => p.Id).ToList(),
					Heading = "PAIR IT WITH",
					Text = "Goes well with " + product.Name,
				};
			});

			api.On<ProductPriceRequest>(call =>
			{
				var request = call.Request;
				var product = call.Catalog.Product(call.Route("prodid") ?? request.Product?.Id);
				if (product == null)
					return Api.Error<ProductPriceResponse>("ERR_PRODUCT_NOT_FOUND", "This product is no longer available.");
				if (!InStock(call, product))
					return Api.Error<ProductPriceResponse>("ERR_PRODUCT_UNAVAILABLE", product.Name + " is temporarily unavailable.");
				var unit = product.SalesUnit(request.SalesUnit?.Name);
				// The app sends "EA" when nothing is chosen; a product not sold by the each takes its default unit.
				if (unit == null && request.SalesUnit?.Name == "EA")
					unit = product.DefaultSalesUnit;
				if (unit == null)
					return Api.Error<ProductPriceResponse>("ERR_SALES_UNIT", product.Name + " is not sold as " + request.SalesUnit?.Name + ".");
				if (request.Quantity < 0 || request.Quantity > MaxQuantity(call, product))
					return Api.Error<ProductPriceResponse>("ERR_QUANTITY", "Sorry, you can't stock up on this! The max limit is " + MaxQuantity(call, product) + " per order.");

				// Other products of the same group sale already in the cart count towards its minimum.
				var group = call.Catalog.GroupSaleFor(product.Id);
				var groupInCart = group == null ? 0 : call.Session.Cart.Lines.Where(l => l.ProductId != product.Id && group.ProductIds.Contains(l.ProductId)).Sum(l => l.Quantity);
				return new ProductPriceResponse
				{
					Price = Price(call.Catalog, product, unit, request.Quantity, request.Options, groupInCart),
					EstimatedQuantity = product.ScaleUnit == "lb" ? unit.Ratio * request.Quantity : 0,
				};
			});

			api.On<GetAllCouponsRequest>(call => new GetAllCouponsResponse
			{
				ProductCouponResults = call.Catalog.Coupons.SelectMany(coupon => coupon.ProductIds.Select(id =>
				{
					var e = Coupon(call, coupon);
					return new ProductCoupon { CouponId = coupon.Id, ProductId = id, Desc = e.Desc, Details = e.Details, Status = e.Status, ExpirationDate = e.ExpirationDate, Message = e.Message };
				})).ToList(),
			});

			api.On<FreshDealsRequest>(call =>
			{
				var deals = call.Catalog.Deals().Where(p => InStock(call, p) && Shown(call, p)).OrderByDescending(Deal).ToList();
				return new FreshDealsResponse
				{
					Products = deals.Select(p => BrowseProduct(call, p)).ToList(),
					TotalResultCount = deals.Count,
					ResultCount = deals.Count,
					AdProducts = new List<AdProductInfo>(),
				};
			});

			// "For you today" in a department: what goes with the caller's cart and past orders.
			api.On<SmartstoreDepartmentCarouselRequest>("/{username}/smartstore/departmentcarousel/{dept}/", call =>
			{
				var department = call.Route("dept");
				var bought = MyItemsRoutes.OrderedProductIds(call).Concat(call.Session.Cart.Lines.Select(l => l.ProductId)).ToList();
				var picks = bought.Select(call.Catalog.Product).Where(p => p != null).SelectMany(p => p.PairIts).Distinct()
					.Where(id => !bought.Contains(id)).Select(call.Catalog.Product)
					.Where(p => p != null && InStock(call, p) && Shown(call, p) && call.Catalog.DepartmentOf(p)?.Id == department).ToList();
				return Carousel(call, "For you today", "SMARTSTORE_DEPARTMENT", picks);
			});

			// The department's best rated products, for everyone.
			api.On<SmartstoreCarouselRequest>("/{username}/smartstore/carousel/{dept}/", call =>
			{
				var products = call.Catalog.ProductsIn(call.Route("dept")).Where(p => p.Rating > 0 && InStock(call, p) && Shown(call, p)).OrderByDescending(p => p.Rating).Take(8).ToList();
				return Carousel(call, "Top rated", "SMARTSTORE", products);
			});
		}

		static SmartstoreCarouselResponse Carousel<T>(Call<T> call, string title, string feature, List<CatalogProduct> products)
		{
			return new SmartstoreCarouselResponse
			{
				Title = title,
				SiteFeature = feature,
				Products = products.Select(p => BrowseProduct(call, p)).ToList(),
				Categories = new List<BrowseCategoryResponse.BrowseCategoryResponseCategory>(),
			};
		}

		/// <summary>
		/// With the express toggle on, only express products are offered.
		/// </summary>
		public static bool Shown<T>(Call<T> call, CatalogProduct product)
		{
			return !call.Session.ExpressContextEnabled || product.ExpressEligible;
		}

		/// <summary>
		/// For sale and not sold out: the catalog's flag and the units left (State.Stock).
		/// </summary>
		public static bool InStock<T>(Call<T> call, CatalogProduct product)
		{
			return product.Available && Left(call, product) > 0;
		}

		static decimal Left<T>(Call<T> call, CatalogProduct product)
		{
			return call.State.Stock.TryGetValue(product.Id, out var left) ? left : Shop.Plenty;
		}

		/// <summary>
		/// At most QuantityMaximum per order, and no more than is left.
		/// </summary>
		public static int MaxQuantity<T>(Call<T> call, CatalogProduct product)
		{
			return (int)Math.Max(1, Math.Min(QuantityMaximum, Left(call, product)));
		}

		/// <summary>
		/// Percent off the was-price, 0 when not on sale.
		/// </summary>
		public static int Deal(CatalogProduct product)
		{
			return product.OnSale ? (int)Math.Round(100 * (product.WasPrice - product.Price) / product.WasPrice) : 0;
		}

		/// <summary>
		/// What a quantity of the product in a sales unit costs: the price of each ScaleUnit (the
		/// group sale's price once the group's minimum is reached, counting otherInGroup of its
		/// other products), plus what the chosen options add, times the unit's size and the quantity.
		/// </summary>
		public static decimal Price(Catalog catalog, CatalogProduct product, CatalogSalesUnit unit, decimal quantity, Dictionary<string, string> options, decimal otherInGroup = 0)
		{
			var each = product.Price;
			var group = catalog.GroupSaleFor(product.Id);
			if (group != null && quantity > 0 && quantity + otherInGroup >= group.MinQty && group.Price < each)
				each = group.Price;
			foreach (var option in options ?? new Dictionary<string, string>())
				each += product.Variations.FirstOrDefault(v => v.Name == option.Key)?.Options.FirstOrDefault(o => o.Name == option.Value)?.Price ?? 0;
			return Math.Round(each * unit.Ratio * quantity, 2);
		}

		/// <summary>
		/// The coupon as the caller sees it: clippable, clipped to the caller's cart, or used
		/// (CartRoutes.CouponStatus).
		/// </summary>
		public static ECoupon Coupon<T>(Call<T> call, CatalogCoupon coupon)
		{
			if (coupon == null)
				return null;
			var status = CartRoutes.CouponStatus(call, coupon.Id);
			return new ECoupon
			{
				Id = coupon.Id,
				Desc = coupon.Description,
				Details = "Offer valid through " + coupon.ExpiresOn + ". One per order.",
				Status = status,
				ExpirationDate = coupon.ExpiresOn,
				Message = status == ECoupon.CouponStatus.Clipped ? "Coupon clipped" : null,
				Quantity = "1",
			};
		}

		public static BrowseCategoryResponse.BrowseCategoryResponseProduct.SkuInfo Sku<T>(Call<T> call, CatalogProduct product)
		{
			var group = call.Catalog.GroupSaleFor(product.Id);
			var unit = product.DefaultSalesUnit;
			return new BrowseCategoryResponse.BrowseCategoryResponseProduct.SkuInfo
			{
				code = product.Sku,
				price = product.Price,
				basePrice = product.OnSale ? product.WasPrice : product.Price,
				hasWasPrice = product.OnSale,
				priceUnit = product.ScaleUnit,
				basePriceUnit = product.ScaleUnit,
				salesUnitDescription = unit.Name,
				skuRating = product.Rating > 0 ? product.Rating.ToString() : null,
				defaultSku = true,
				groupId = group?.Id,
				groupPrice = group?.Price ?? 0,
				groupQuantity = group?.MinQty ?? 0,
				groupScaleUnit = group == null ? null : product.ScaleUnit,
				groupShortDesc = group?.Description,
				groupLongDesc = group?.Description,
				groupShortOfferDescription = group?.Description,
				groupOfferPriceText = group == null ? null : string.Format("{0:$0.00}", group.Price),
				Coupon = Coupon(call, call.Catalog.CouponFor(product.Id)),
			};
		}

		/// <summary>
		/// A product as browse lists carry it (fresh deals, carousels, past purchases, lists).
		/// </summary>
		public static BrowseCategoryResponse.BrowseCategoryResponseProduct BrowseProduct<T>(Call<T> call, CatalogProduct product)
		{
			var image = new ImageInfo { Type = "thumbnail", Source = product.Image };
			return new BrowseCategoryResponse.BrowseCategoryResponseProduct
			{
				id = product.Id,
				categoryId = product.CatId,
				departmentId = call.Catalog.DepartmentOf(product)?.Id,
				fullName = product.FullName,
				sku = Sku(call, product),
				available = InStock(call, product),
				image = image,
				thumbnail = image,
				detailImage = new ImageInfo { Type = "detail", Source = product.Image },
				quantityMinimum = 1,
				quantityMaximum = MaxQuantity(call, product),
				quantityIncrement = 1,
				quantity = 1,
				soldByWeight = product.ScaleUnit == "lb",
				pricedByWeight = product.ScaleUnit == "lb",
				soldBySalesUnits = product.SalesUnits.Count > 1,
				autoConfigurable = product.SalesUnits.Count <= 1 && product.Variations.All(v => v.Optional || v.Options.Count == 1),
				autoConfigurableSalesUnit = product.SalesUnits.Count == 1 ? product.SalesUnits[0].Id : null,
				salesUnits = SalesUnits(product).Select(u => new BrowseCategoryResponse.BrowseCategoryResponseProduct.SalesUnit
				{
					name = u.Name,
					description = u.Description,
					shortDescription = u.Description,
					defaultSalesUnit = u.DefaultSalesUnit,
					unitPriceNumerator = product.Price,
					unitPriceDenominator = 1,
				}).ToList(),
				tags = product.Tags,
				inCart = call.Session.Cart.Lines.Any(l => l.ProductId == product.Id),
				ProductData = Data(call, product),
			};
		}

		static List<SalesUnit> SalesUnits(CatalogProduct product)
		{
			var units = product.SalesUnits.Count > 0 ? product.SalesUnits : new List<CatalogSalesUnit> { product.DefaultSalesUnit };
			return units.Select(u => new SalesUnit { Name = u.Id, Description = u.Name, DefaultSalesUnit = u == units[0] }).ToList();
		}

		static ProductData Data<T>(Call<T> call, CatalogProduct product)
		{
			return new ProductData
			{
				ProductId = product.Id,
				AvailableQty = InStock(call, product) ? MaxQuantity(call, product) : 0,
				ExpressEligible = product.ExpressEligible,
				Alcoholic = product.Alcoholic,
				ExpertRating = product.Rating,
				ShowRatings = product.Rating > 0,
				ProductImage = product.Image,
				ProductDetailImage = product.Image.Replace("_c.", "_p."),
				ProductZoomImage = product.Image.Replace("_c.", "_z."),
				ProductJumboImage = product.Image.Replace("_c.", "_j."),
				price = (double)product.Price,
				wasPrice = product.OnSale ? (double)product.WasPrice : 0,
			};
		}

		/// <summary>
		/// The product page's data: variations, sales units, the SKU with its price, coupon and
		/// group sale, ratings and notices.
		/// </summary>
		public static ProductDetail Detail<T>(Call<T> call, CatalogProduct product)
		{
			var warnings = new List<ProductWarningMessage>();
			if (product.Alcoholic)
				warnings.Add(new ProductWarningMessage { Type = "DELIVERY_NOTE", Description = "You must be 21 or older to buy alcohol; have your ID ready at delivery." });
			var available = InStock(call, product);
			if (!available)
				warnings.Add(new ProductWarningMessage { Type = "EARLIEST_AVAILABILITY_NOTICE", Description = "next week" });
			return new ProductDetail
			{
				Id = product.Id,
				FullName = product.FullName,
				Available = available,
				Description = product.Description,
				Ingredients = product.Ingredients,
				HighestDealPercentage = Deal(product),
				Variations = product.Variations.Select(v => new Variation
				{
					VariationName = v.Name,
					VariationDescription = v.Description,
					VariationUnderLabel = v.Optional ? "Optional" : "Required",
					Optional = v.Optional,
					VariationOptions = v.Options.Select(o => new VariationOption
					{
						Name = o.Name,
						Description = o.Description,
						Cvp = o.Price == 0 ? "no charge" : string.Format("+{0:$0.00}/{1}", o.Price, product.ScaleUnit),
					}).ToList(),
				}).ToList(),
				Sku = Sku(call, product),
				SalesUnits = SalesUnits(product),
				AutoConfiguredSalesUnit = product.SalesUnits.Count == 1 ? product.SalesUnits[0].Id : null,
				SalesUnitsDescription = product.PackageDescription,
				ProductWarningMessages = warnings,
				PricedByWeight = product.ScaleUnit == "lb",
				QuantityMinimum = 1,
				QuantityMaximum = MaxQuantity(call, product),
				QuantityIncrement = 1,
				LayoutType = product.Alcoholic ? "WINE" : "DEFAULT",
				ProductData = Data(call, product),
				ProductExtraData = new ProductExtraData { Freshness = product.CatId.StartsWith("fru") || product.CatId.StartsWith("veg") ? 5 : 0 },
				AdProductList = new List<AdProductInfo>(),
			};
		}
	}
}
