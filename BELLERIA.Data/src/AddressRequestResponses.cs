/*
 * Request and response shapes for the delivery address endpoints: listing, saving, deleting and
 * selecting a checkout address. Each request derives from FdRequest and carries an Endpoint route
 * with a {username} segment, and each response derives from FdResponse. The list response keeps
 * residential, corporate and depot addresses apart. It rebuilds its combined, filtered and indexed
 * views on every read, so they always follow the current lists. The set response returns the
 * updated cart, the time slots and the chosen address, and turns one known error key into a flag.
 */
using System.Collections.Generic;
using System.Linq;
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/checkout/deliveryaddresses/getall/")]
    public class AddressListRequest : FdRequest
    {
    }

    public class AddressListResponse : FdResponse
    {
        public long? PreSelectedId { get; set; }

        /// <summary>
        /// Searches residential, then corporate, then depot addresses and returns the first one
        /// whose Id matches, or null when none does; with duplicate Ids the residential one wins.
        /// </summary>
        public Address this[long addrId]
        {
            get
            {
                return AllAddress.FirstOrDefault((a) => a.Id == addrId);
            }
        }

        /// <summary>
        /// Builds a new outer list on each read. The residential and corporate entries are the same
        /// list objects as those properties, so changes made through them show there too; the depot
        /// entry is a fresh copy flattened from Depot.
        /// </summary>
        public List<List<Address>> AddressLists
        {
            get
            {
                var addressLists = new List<List<Address>>
                {
                    ResidentialAddresses,
                    CorporateAddresses,
                    DepotAddresses.ToList()
                };
                return addressLists;
            }
        }

        public  IEnumerable<Address> AllAddress
        {
            // The concatenation is lazy: it is walked again on each enumeration, so it reflects
            // the lists as they stand at that moment.
            get { return ResidentialAddresses.Concat(CorporateAddresses).Concat(DepotAddresses); }
        }

        public IEnumerable<Address> EligibleAddresses
        {
                get {
                    // Keeps only addresses whose DoesDeliver accepts the service type derived from
                    // the current business platform type.
                    return AllAddress.Where(a => a.DoesDeliver(BusinessPlatform.ToServiceType(BusinessPlatform.PlatformType)));
                }
        }

        public List<Address> DepotAddresses
        {
            get
            {
                var addresses = new List<Address>();
                // With no depot list the result is empty; otherwise the locations of every depot
                // are flattened in depot order.
                if (this.Depot != null)
                {
                    addresses = Depot.SelectMany((d)=> d.DepotLocations).ToList();
                } 
                return addresses;
            }
        }

        public List<Address> ResidentialAddresses { get; set; } = new List<Address>();
        public List<Address> CorporateAddresses { get; set; } = new List<Address>();
        public List<Depot> Depot { get; set; } = new List<Depot>();
    }

    public class Depot
    {
        public string Code { get; set; }
        public List<Address> DepotLocations { get; set; }

    }

    [Endpoint("/{username}/deliveryaddress/save/")]
    public class AddressSaveRequest : FdRequest
    {
        public long? ShipToAddressId { get; set; }

        public string Dlvfirstname { get; set; }
        public string Dlvlastname { get; set; }
        public string Dlvhomephone { get; set; }
        public string Dlvhomephoneext { get; set; }
        public string Dlvcompanyname { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Apartment { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zipcode { get; set; }
        public string Country { get; set; }
        public string DeliveryInstructions { get; set; }
        public bool Doorman { get; set; }
        public string DlvServiceType { get; set; }

        public string UnattendedDeliveryOpt { get; set; }
        public string UnattendedDeliveryInstr { get; set; }
        public bool UnattendedDeliveryNoticeSeen { get; set; }
    }

    public class AddressSaveResponse : FdResponse
    {
        public Address AddedAddress;
    }

    [Endpoint("/{username}/deliveryaddress/deleteex/")]
    public class DeliveryAddressDeleteRequest : FdRequest
    {
        public long ShipToAddressId { get; set; }
    }

    public class DeliveryAddressDeleteResponse : FdResponse
    {
    }

    [Endpoint("/{username}/checkout/deliveryaddresses/set/")]
    public class AddressSetRequest : FdRequest
    {
        public long Id { get; set; }
        public string Type { get; set; }

        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri);
        }
    }

    public class AddressSetResponse : FdResponse
    {
        public CartDetail CartDetail { get; set; }
        public List<Timeslot> TimeSlots { get; set; }
        public Address Address { get; set; }

        public bool HasAgeVerificationError
        {
            get
            {
                // True only when the Errors map holds this exact key; other errors leave it false.
                return Errors.ContainsKey("ERR_AGE_VERIFICATION");
            }
        }
    }
}
