/*
 * Wraps an address-check response that lists the available service types and answers whether a
 * given type is among them.
 */
using System;
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class AddressCheckResponse : FdResponse
    {
        public List<ServiceType> AvailableServiceTypes { get; set; } = new List<ServiceType>();

        public bool DoesDeliver(ServiceType type)
        {
            return AvailableServiceTypes.Contains(type);
        }
    }
}
