/*
 * Address fields sent to the browse endpoint to list the products available for express at that
 * address.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/browse/getExpressProducts/")]
    public class GetExpressProductsRequest : FdRequest
    {
        public string ZipCode;
        public string Address1;
        public string Apartment;
        public string City;
        public string State;
    }
}
