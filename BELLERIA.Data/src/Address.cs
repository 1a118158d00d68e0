using System;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;

namespace BELLERIA.Data
{

	public class Address
	{
		public long? Id { get; set; }

		public string FullName { get { return FirstName + " " + LastName; } }

		public string Name { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string CompanyName { get; set; }

		public string Street1 { get; set; }

		/// <summary>
		/// Gets or sets the apartment number (f.e. "5A", "Apt 5", "Unit 5", "Suite 5")
		/// The door man uses Apartment to determine the box if specified.
		/// <seealso cref="Apartment"/>
		/// </summary>
		public string Street2 { get; set; }

		public string Apartment { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		/// <summary>
		/// Indicates whether the address is express eligible for express delivery.  Vital important piece of data.
		/// </summary>
		/// <value><c>true</c> if express eligible; otherwise, <c>false</c>.</value>
		public bool ExpressEligible { get; set; }

		/// <summary>
		/// Gets or sets the plant switch message.
		/// Set if this address had receeded a plant switch at load time.
		/// </summary>
		/// <value>The plant switch message.</value>
		public string PlantSwitchMessage { get; set; }

		public string PostalCode { get; set; }

		public string Country { get; set; }

		public string CountryName
		{
			get { return PaymentCountries.CodeToName (Country); }
			set { Country = PaymentCountries.NameToCode (value); }
		}

		public string Instructions { get; set; }

		/// <summary>
		/// <see cref="AddressType"/>
		/// </summary>
		/// <value>The type.</value>
		public string Type { get; set; }

		public string PlantId { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is anonymous address. (No username, e.g. not email)
		/// </summary>
		/// <value><c>true</c> if this instance is anonymous address; otherwise, <c>false</c>.</value>
		[Ignore]
		public bool IsAnonymousAddress { get; set; }


		[Ignore]
		public AddressType AddressType
		{
			get
			{
				AddressType result;
				// Type is matched against the AddressType names ignoring case. "CORP" is handled
				// separately, and any other value, null included, reads as RESIDENTIAL. The setter
				// writes the full enum name, so a stored "CORP" comes back as "CORPORATE".
				if (Enum.TryParse (Type, true, out result))
				{
					return result;
				}
				else //Added because server may return CORP instead of CORPORATE
					if (Type == "CORP")
					{
						return AddressType.CORPORATE;
					}
					
				// default to RESIDENTIAL for anything else
				return AddressType.RESIDENTIAL;
			}
			set
			{
				Type = value.ToString ();
			}
		}

		public bool UnattendedDeliveryOptIn { get; set; }

		public string UnattendedDeliveryFlag
		{
			get
			{
				return UnattendedDeliveryOptIn? "OPT_IN" : "OPT_OUT";
			}
			set
			{
				// Any value other than "OPT_IN" or "OPT_OUT" is ignored, and the current opt-in
				// state is kept.
				if (value == "OPT_IN")
				{
					UnattendedDeliveryOptIn = true;
				}
				else if (value == "OPT_OUT")
				{
					UnattendedDeliveryOptIn = false;
				}
			}
		}

		public string UnattendedDeliveryInstructions { get; set; }

		public string UnattendedDeliveryInstructionsCorrected
		{
			get
			{
				// "OK" is stored when there are no instructions. Both directions map it: an empty
				// string is written as "OK" and "OK" is read back as an empty string. Null passes
				// through unchanged either way.
				if (UnattendedDeliveryInstructions == "OK")
				{
					return "";
				}
				return UnattendedDeliveryInstructions;
			}
			set
			{
				UnattendedDeliveryInstructions = value == "" ? "OK" : value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the unattended delivery notice has been seen by the user
		/// irrespective whether the use accepted or not
		/// </summary>
		/// <value><c>true</c> if unattended delivery notice seen; otherwise, <c>false</c>.</value>
		public bool UnattendedDeliveryNoticeSeen { get; set; }

		public bool UnattendedEnabledZone { get; set; }

		public PhoneNumber ContactPhoneNumber { get; set; } = new PhoneNumber();

		public bool PreSelected { get; set; }

		public bool Doorman { get; set; }

		public string AltType
		{
			// Only "DOORMAN" sets Doorman. Any other value clears it, and the getter never returns
			// anything but "DOORMAN" or "NONE".
			get { return Doorman ? "DOORMAN" : "NONE"; }
			set { Doorman = value == "DOORMAN"; }
		}

		public string BackupType { get; set; }

		public List<ServiceType> AvailableServiceTypes { get; set; }

		[Ignore]
		public bool IsFDXAddress { get { return DoesDeliver (ServiceType.FDX); } }

		public bool DoesDeliver (ServiceType type)
		{
			// A null list means the service types are unknown, so every type counts as
			// deliverable. An empty list means none is deliverable.
			if (AvailableServiceTypes == null)
			{
				return true;
			}

			return AvailableServiceTypes?.Contains (type) ?? false;
		}

		/// <summary>
		/// Gets the phone formatted e.g. (222)-455-3490
		/// </summary>
		/// <value>The phone formatted.</value>
		[Ignore]
		public string PhoneFormatted
		{
			get
			{
				return ContactPhoneNumber?.PhoneFormatted;
			}

			set
			{
				ContactPhoneNumber = ContactPhoneNumber ?? new PhoneNumber ();
				ContactPhoneNumber.Phone = value;
			}
		}

		/// <summary>
		/// Gets the phone numeric.
		/// </summary>
		/// <value>The phone numeric.</value>
		[Ignore]
		public long? PhoneNumeric
		{
			get
			{
				// Only digits are kept, so "(222)-455-3490" becomes 2224553490. No phone, or no
				// digits at all, gives null, and so does a digit run too long for a long.
				var num = new String ((ContactPhoneNumber?.Phone ?? "").ToCharArray ().Where (c => char.IsDigit (c)).ToArray ());
				long output;
				if (long.TryParse (num, out output))
					return output;
				else
					return null;
			}

			set
			{
				ContactPhoneNumber = ContactPhoneNumber ?? new PhoneNumber ();
				ContactPhoneNumber.PhoneNumeric = value;
			}
		}


		/// <summary>
		/// Gets the address and contact details in a string
		/// </summary>
		/// <value>The contact summary.</value>
		[Ignore]
		public string ContactSummary
		{
			get { return Street1 + " " + ContactPhoneNumber?.Phone?.ToString (); }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is pickup.
		/// </summary>
		/// <value><c>true</c> if this instance is pickup; otherwise, <c>false</c>.</value>
		[Ignore]
		public bool IsPickup
		{
			get
			{
				return this.AddressType == AddressType.PICKUP;
			}
		}

		/// <summary>
		/// Clones the specified address.
		/// Remember to update the fields here when you add some fields
		/// </summary>
		/// <returns>The clone.</returns>
		public Address Clone ()
		{
			// MemberwiseClone shares references. The phone is rebuilt so the copy can be edited
			// without touching this instance, but only Phone is carried over.
			// AvailableServiceTypes is still the same list for both.
			Address addr = (Address)this.MemberwiseClone ();

			addr.ContactPhoneNumber = new PhoneNumber ();
			addr.ContactPhoneNumber.Phone = this.ContactPhoneNumber?.Phone;
			return addr;
		}

		public override bool Equals (Object address)
		{
			// Null or a non-Address argument is never equal.
			var other = address as Address;
			return other != null && this.Equals (other, true);
		}

		/// <summary>
		/// Street1, City, State and PostalCode are compared ignoring case. Street2 and Apartment
		/// are compared only when matchApartment is true, with null treated as empty. So "5A" and
		/// "5a" are the same apartment.
		/// </summary>
		public bool Equals (Address addr2, bool matchApartment = true)
		{
			/* Earlier, we used to filter out the apartment. However, this is incorrect. Address [Penn 2, 4th floor] and
			 * Address [Penn 2, 5th Floor] are not the same. */
			if (string.Equals (this.Street1, addr2.Street1, StringComparison.CurrentCultureIgnoreCase)
				&& (!matchApartment || string.Equals ((this.Street2 ?? "").ToString (), (addr2.Street2 ?? "").ToString (), StringComparison.CurrentCultureIgnoreCase))
				&& (!matchApartment || string.Equals ((this.Apartment ?? "").ToString (), (addr2.Apartment ?? "").ToString (), StringComparison.CurrentCultureIgnoreCase))
				&& string.Equals (this.City, addr2.City, StringComparison.CurrentCultureIgnoreCase)
				&& string.Equals (this.State, addr2.State, StringComparison.CurrentCultureIgnoreCase)
				&& string.Equals (this.PostalCode, addr2.PostalCode, StringComparison.CurrentCultureIgnoreCase)) //Fixes FDAND-1461
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode ()
		{
			// Only the fields that every comparison uses are hashed. This keeps equal addresses
			// hashing equally whether or not apartments are matched. The hash is case-sensitive
			// while Equals is not, so hashed collections can miss matches that differ only in
			// case.
			return (Street1 != null ? Street1.GetHashCode () : 0) ^
			(City != null ? City.GetHashCode () : 0) ^
			(State != null ? State.GetHashCode () : 0) ^
			(PostalCode != null ? PostalCode.GetHashCode () : 0);
		}

		public override string ToString ()
		{
			return string.Format ("[Address: Id={0}, FirstName={1}, LastName={2}, Street1={3}, Street2={4}, Apartment={5}, " +
			"City={6}, State={7}, PostalCode={8}, Doorman={9}, PhoneFormatted={10}]",
				Id, FirstName, LastName, Street1, Street2, Apartment,
				City, State, PostalCode, Doorman, PhoneFormatted);
		}

		public string ToAddressString ()
		{
			var aptStr = String.IsNullOrEmpty (Apartment) ? "" : " " + Apartment;

			return Street1 + aptStr;
		}

		/// <summary>
		/// Gets a string representation of the address
		/// </summary>
		/// <returns>The long address string.</returns>
		public string ToLongAddressString ()
		{
			var postalCodeStr = String.IsNullOrEmpty (PostalCode) ? "" : ", " + PostalCode;
			var aptStr = String.IsNullOrEmpty (Apartment) ? "" : " " + Apartment;

			// A missing City or State leaves an empty slot between the commas. Only the postal
			// code and apartment are dropped cleanly when empty.
			return Street1 + aptStr + ", " + City + ", " + State + postalCodeStr;
		}

		/// <summary>
		/// Address formatted as a string. This only returns the necessary information.
		/// </summary>
		/// <returns>The long address string formatted.</returns>
		public string ToLongAddressStringFormatted ()
		{
			var postalCodeStr = String.IsNullOrEmpty (PostalCode) ? "" : ", " + PostalCode;
			var aptStr = String.IsNullOrEmpty (Apartment) ? "" : " " + Apartment;
			return Street1 + aptStr + ",\n" + City + ", " + State + postalCodeStr + "\n" + PhoneFormatted;
		}


		/// <summary>
		/// Hashing always ignores the apartment, so one comparer class serves both modes.
		/// </summary>
		public class EqualityComparer : IEqualityComparer<Address>
		{
			bool matchAddress;

			public EqualityComparer (bool matchApartment)
			{
				this.matchAddress = matchApartment;
			}

			public bool Equals (Address x, Address y)
			{
				return x.Equals (y, matchAddress);
			}

			public int GetHashCode (Address obj)
			{
				return obj.GetHashCode ();
			}

			/// <summary>
			/// This comparer treats addresses that differ only by Street2 or Apartment as equal.
			/// </summary>
			public static BELLERIA.Data.Address.EqualityComparer InstanceNoAddress = new BELLERIA.Data.Address.EqualityComparer (false);

		}
	}

	/// <summary>
	/// Represents and address that has no information
	/// </summary>
	public class NoAddress : Address
	{

		public NoAddress ()
		{
		}

	}



}
