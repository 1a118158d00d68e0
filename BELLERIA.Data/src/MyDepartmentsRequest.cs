/*
 * GET request for the getdeptsforeveryitem route under a {username} path, with no fields.
 */
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/quickshop/filterdays/none/getdeptsforeveryitem/", HttpMethod.GET)]
    public class MyDepartmentsRequest : FdRequest
    {
        public MyDepartmentsRequest() { }

       
    }
}
