// Stand-in for the shop's mobile API server, which can't be had here: the address book, the delivery-area checks, the address chosen for checkout, express eligibility; and the outside zip lookup and address verification the app asks (ziptasticapi.com, api.smartystreets.com, reached through the device's hosts setting).
using BELLERIA.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Talvador.Core;

namespace ApiServer
{
	public static class AddressRoutes
	{
		/// <summary>
		/// Where the zip lookup stand-in answers: the device's hosts setting points ziptasticapi.com here.
		/// </summary>
		public const string ZipLookupPath = "/ziptastic";

		/// <summary>
		/// Where the address verification stand-in answers: the device's hosts setting points api.smartystreets.com here.
		/// </summary>
		public const string AddressVerifyPath = "/smarty";

		/// <summary>
		/// The zip lookup's towns, by the zip's first three digits: the delivery area's and a few beyond it.
		/// </summary>
		public static readonly Dictionary<string, (string City, string State)> ZipTowns = new Dictionary<string, (string, string)>
		{
			{ "100", ("NEW YORK", "NY") }, { "101", ("NEW YORK", "NY") }, { "102", ("NEW YORK", "NY") }, { "104", ("BRONX", "NY") },
			{ "110", ("FLORAL PARK", "NY") }, { "111", ("LONG ISLAND CITY", "NY") }, { "112", ("BROOKLYN", "NY") }, { "113", ("FLUSHING", "NY") },
			{ "114", ("JAMAICA", "NY") }, { "116", ("FAR ROCKAWAY", "NY") }, { "070", ("NEWARK", "NJ") }, { "073", ("JERSEY CITY", "NJ") },
			{ "021", ("BOSTON", "MA") }, { "191", ("PHILADELPHIA", "PA") }, { "606", ("CHICAGO", "IL") }, { "900", ("LOS ANGELES", "CA") },
		};

		public static void Map(Api api, WebApplication app)
		{
			// The outside zip lookup: country, state and town of a zip, as ziptasticapi.com answers.
			app.MapGet(ZipLookupPath + "/{zip}", (string zip) => Results.Content(
				zip.Length == 5 && zip.All(char.IsDigit) && ZipTowns.TryGetValue(zip.Substring(0, 3), out var town)
					? JsonHelper.Serialize(new CountryCityState { Country = "US", City = town.City, State = town.State })
					: "{\"error\":\"Zip Code not found!\"}", "application/json"));

			// The outside address verification (street-address): a street with a known zip is one candidate, its town
			// the zip lookup's; anything else none. The street may be typed free-form: "12 Main St, Town, ST 10001".
			app.MapGet(AddressVerifyPath + "/street-address", (string street, string secondary, string zipcode) =>
			{
				// The real service checks the street against postal records and needs credentials.
				// Here any number-and-name street with a ZipTowns zip passes as a confirmed match.
				// For example, "12 Main St, Town, ST 10001" gives primary 12, name MAIN and suffix
				// ST, and the typed town is ignored, because the city comes from prefix 100 and is
				// NEW YORK, NY.
				var zip = System.Text.RegularExpressions.Regex.Match((street ?? "") + " " + zipcode, @"\b\d{5}\b").Value;
				var line = System.Text.RegularExpressions.Regex.Match((street ?? "").Split(',')[0].Trim().ToUpperInvariant(), @"^(\d+)\s+(.+?)(?:\s+(ST|AVE|RD|BLVD|PL|DR|LN|WAY))?$");
				if (zip == "" || !line.Success || !ZipTowns.TryGetValue(zip.Substring(0, 3), out var town))
					return Results.Content("[]", "application/json");
				return Results.Content(JsonHelper.Serialize(new SmartyAddressResponse { new SmartyAddressResponse.Result
				{
					components = new SmartyAddressResponse.Result.ResultComponents { primary_number = line.Groups[1].Value, street_name = line.Groups[2].Value, street_suffix = line.Groups[3].Value, secondary_number = secondary, city_name = town.City, state_abbreviation = town.State, zipcode = zip },
					metadata = new SmartyAddressResponse.Result.ResultMetadata { record_type = "S", rdi = "Residential" },
					analysis = new SmartyAddressResponse.Result.ResultAnalysis { dpv_match_code = "Y" },
				} }), "application/json");
			});

			api.On<AddressListRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<AddressListResponse>();
				var chosen = call.Session.Cart.AddressId;
				foreach (var address in call.User.Addresses)
					address.PreSelected = address.Id == chosen;
				return new AddressListResponse
				{
					PreSelectedId = chosen,
					ResidentialAddresses = call.User.Addresses.Where(a => a.Type != "CORPORATE").ToList(),
					CorporateAddresses = call.User.Addresses.Where(a => a.Type == "CORPORATE").ToList(),
				};
			});

			api.On<AddressSaveRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<AddressSaveResponse>();
				var request = call.Request;
				var existing = request.ShipToAddressId is long id && id > 0 ? call.User.Addresses.FirstOrDefault(a => a.Id == id) : null;
				if (request.ShipToAddressId > 0 && existing == null)
					return Api.Error<AddressSaveResponse>("ERR_ADDRESS_NOT_FOUND", "This address is no longer in your address book.");

				var errors = new Dictionary<string, string>();
				void Require(string value, string field, string message) { if (string.IsNullOrWhiteSpace(value)) errors[field] = message; }
				Require(request.Dlvfirstname, "dlvfirstname", "Please enter a first name.");
				Require(request.Dlvlastname, "dlvlastname", "Please enter a last name.");
				Require(request.Address1, "address1", "Please enter a street address.");
				Require(request.City, "city", "Please enter a city.");
				Require(request.State, "state", "Please enter a state.");
				var phone = new string((request.Dlvhomephone ?? "").Where(char.IsDigit).ToArray());
				if (phone.Length != 10)
					errors["dlvhomephone"] = "Please enter a 10-digit phone number.";
				var zip = request.Zipcode?.Trim();
				if (zip == null || zip.Length != 5 || !zip.All(char.IsDigit))
					errors["zipcode"] = "Please enter a valid 5-digit zip code.";
				else if (!Shop.Delivers(zip))
					errors[ApiErrors.DeliveryAddressInvalid] = "Sorry, we don't deliver to " + zip + " yet.";
				else if (!string.IsNullOrWhiteSpace(request.State) && !string.Equals(Shop.ZipState(zip), request.State.Trim(), StringComparison.OrdinalIgnoreCase))
					errors["state"] = "The zip code " + zip + " is not in " + request.State.Trim().ToUpperInvariant() + ".";
				if (errors.Count > 0)
					return new AddressSaveResponse { Status = ResponseStatus.ERROR, Errors = errors };

				var type = request.DlvServiceType == "CORPORATE" || request.DlvServiceType == "CORP" ? "CORPORATE" : "RESIDENTIAL";
				var address = existing ?? new Address { Id = call.State.NextId() };
				address.FirstName = request.Dlvfirstname.Trim();
				address.LastName = request.Dlvlastname.Trim();
				address.CompanyName = request.Dlvcompanyname;
				address.Street1 = request.Address1.Trim().ToUpperInvariant();
				address.Street2 = request.Address2;
				address.Apartment = request.Apartment?.Trim().ToUpperInvariant();
				address.City = request.City.Trim().ToUpperInvariant();
				address.State = request.State.Trim().ToUpperInvariant();
				address.PostalCode = zip;
				address.Country = "US";
				address.Instructions = request.DeliveryInstructions;
				address.Type = type;
				address.ContactPhoneNumber = new PhoneNumber { Phone = phone, Ext = request.Dlvhomephoneext };
				address.Doorman = request.Doorman;
				address.AvailableServiceTypes = Shop.ServiceTypes(zip, type);
				address.ExpressEligible = Shop.ExpressReaches(zip);
				address.UnattendedEnabledZone = Shop.UnattendedReaches(zip);
				address.UnattendedDeliveryNoticeSeen = request.UnattendedDeliveryNoticeSeen;
				address.UnattendedDeliveryFlag = address.UnattendedEnabledZone ? request.UnattendedDeliveryOpt : "OPT_OUT";
				address.UnattendedDeliveryInstructions = address.UnattendedDeliveryOptIn ? request.UnattendedDeliveryInstr : null;
				if (existing == null && call.User.Addresses.Any(a => a.Equals(address, true)))
					return Api.Error<AddressSaveResponse>("ERR_DUPLICATE_ADDRESS", "This address is already in your address book.");
				if (existing == null)
					call.User.Addresses.Add(address);
				return new AddressSaveResponse { AddedAddress = address };
			});

			api.On<DeliveryAddressDeleteRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<DeliveryAddressDeleteResponse>();
				var address = call.User.Addresses.FirstOrDefault(a => a.Id == call.Request.ShipToAddressId);
				if (address == null)
					return Api.Error<DeliveryAddressDeleteResponse>("ERR_ADDRESS_NOT_FOUND", "This address is no longer in your address book.");
				if (call.User.Orders.Any(o => o.AddressId == address.Id && OrderRoutes.Modifiable(call, o)))
					return Api.Error<DeliveryAddressDeleteResponse>("ERR_ADDRESS_IN_USE", "This address is used by an upcoming order. Change or cancel that order first.");
				call.User.Addresses.Remove(address);
				var cart = call.User.Cart;
				if (cart.AddressId == address.Id)
				{
					cart.AddressId = null;
					cart.TimeslotId = null;
				}
				if (call.User.ReservedAddressId == address.Id)
					call.User.ReservedAddressId = call.User.ReservedTimeslotId = null;
				return new DeliveryAddressDeleteResponse();
			});

			api.On<AddressSetRequest>(call =>
			{
				if (call.User == null)
					return TimeslotRoutes.SignInFirst<AddressSetResponse>();
				var address = call.User.Addresses.FirstOrDefault(a => a.Id == call.Request.Id);
				if (address == null)
					return Api.Error<AddressSetResponse>("ERR_ADDRESS_NOT_FOUND", "This address is no longer in your address book.");
				var cart = call.User.Cart;
				var before = call.User.Addresses.FirstOrDefault(a => a.Id == cart.AddressId);
				if (cart.AddressId != address.Id)
				{
					// Another address: the window reserved for the old one is let go.
					cart.AddressId = address.Id;
					cart.TimeslotId = null;
				}
				// An address in another state's part of the area is stocked from another plant.
				var chosen = JsonHelper.Deserialize<Address>(JsonHelper.Serialize(address));
				if (before != null && Shop.ZipState(before.PostalCode) != Shop.ZipState(address.PostalCode))
					chosen.PlantSwitchMessage = "Changing delivery address may have affected product availability.";
				return new AddressSetResponse
				{
					Address = chosen,
					CartDetail = CartRoutes.Detail(call),
					TimeSlots = Shop.Delivers(address.PostalCode) ? TimeslotRoutes.SlotsFor(call, address, call.Session.ExpressContextEnabled && address.ExpressEligible) : new List<Timeslot>(),
				};
			});

			// The delivery-area check: what the zip is served with (none outside the area).
			api.On<AddressCheckRequest>(call =>
			{
				var zip = call.Request.ZipCode?.Trim();
				if (zip == null || zip.Length != 5 || !zip.All(char.IsDigit))
					return Api.Error<AddressCheckResponse>("zipcode", "Please enter a valid 5-digit zip code.");
				return new AddressCheckResponse { AvailableServiceTypes = Shop.ServiceTypes(zip, call.Request.ServiceType) };
			});

			// A visitor's address, kept on the session until they sign in.
			api.On<AddAnonymousAddressRequest>(call =>
			{
				var request = call.Request;
				var zip = request.ZipCode?.Trim();
				if (!Shop.Delivers(zip))
					return Api.Error<AddAnonymousAddressResponse>(ApiErrors.DeliveryAddressInvalid, "Sorry, we don't deliver to " + zip + " yet.");
				call.Session.AnonymousAddress = new Address
				{
					Street1 = request.Address1?.Trim().ToUpperInvariant(),
					Apartment = request.Apartment,
					City = request.City,
					State = request.State ?? Shop.ZipState(zip),
					PostalCode = zip,
					Country = "US",
					Type = "RESIDENTIAL",
					IsAnonymousAddress = true,
					AvailableServiceTypes = Shop.ServiceTypes(zip, request.ServiceType),
					ExpressEligible = Shop.ExpressReaches(zip),
					UnattendedEnabledZone = Shop.UnattendedReaches(zip),
				};
				return new AddAnonymousAddressResponse { CartDetail = CartRoutes.Detail(call) };
			});

			// "Let me know when you deliver here": the e-mail and zip are kept.
			api.On<EmailCaptureExRequest>(call =>
			{
				var email = call.Request.Email?.Trim();
				if (string.IsNullOrEmpty(email) || !email.Contains('@') || email.StartsWith('@') || email.EndsWith('@'))
					return Api.Error<EmailCaptureExResponse>("ERR_INVALID_EMAIL", "Please enter a valid email address.");
				call.State.EmailCaptures.Add(new KeyValuePair<string, string>(email, call.Request.ZipCode));
				return new EmailCaptureExResponse();
			});

			api.On<IsDeliveryAddressUnattendedEligibleRequest>(call => new IsDeliveryAddressUnattendedEligibleResponse { UnattendedDelivery = Shop.UnattendedReaches(call.Request.Zipcode) });

			#region Express
			api.On<ExpressEnabledRequest>(call => new ExpressEnabledResponse { ExpressEnabled = Shop.ExpressReaches(call.Request.Zipcode) });

			api.On<GetExpressEligibleRequest>(call =>
			{
				var address = ExpressAddress(call);
				var eligible = address != null && Shop.ExpressReaches(address.PostalCode);
				return new GetExpressEligibleResponse
				{
					ExpressEligible = eligible,
					ExpressEligibleTitle = eligible ? "Express delivery: get it within the hour" : null,
				};
			});

			api.On<GetExpressCalloutRequest>(call =>
			{
				var address = ExpressAddress(call);
				var show = address != null && Shop.ExpressReaches(address.PostalCode) && !call.Session.ExpressContextEnabled;
				lock (call.Session)
				{
					show &= !call.Session.ExpressCalloutShown;
					call.Session.ExpressCalloutShown |= show;
				}
				return new GetExpressCalloutResponse
				{
					ShowExpressCallout = show,
					ExpressCalloutHeader = show ? "Need it fast?" : null,
					ExpressCalloutBody = show ? string.Format("Switch on Express and get your groceries within the hour, for a {0:$0.00} delivery fee.", Shop.ExpressFee) : null,
				};
			});

			api.On<GetExpressProductsRequest>(call =>
			{
				var zip = call.Request.ZipCode ?? ExpressAddress(call)?.PostalCode;
				var ids = zip != null && !Shop.ExpressReaches(zip)
					? new List<string>()
					: call.Catalog.Products.Where(p => p.ExpressEligible && p.Available).Select(p => p.Id).ToList();
				return new GetExpressProductsResponse { ProductIds = ids, TotalResultCount = ids.Count, SortOptions = new List<SortOption>() };
			});
			#endregion
		}

		/// <summary>
		/// The caller's address with this id; a visitor's is the one given on the session.
		/// </summary>
		public static Address Find<T>(Call<T> call, long? id)
		{
			if (call.User == null)
				return call.Session.AnonymousAddress;
			return id == null ? null : call.User.Addresses.FirstOrDefault(a => a.Id == id);
		}

		/// <summary>
		/// The address express eligibility is judged by: the one chosen, else the one the address
		/// locator gave on this session (a signed-in shopper's too).
		/// </summary>
		static Address ExpressAddress<T>(Call<T> call)
		{
			return Find(call, call.Session.Cart.AddressId) ?? call.Session.AnonymousAddress;
		}
	}
}
