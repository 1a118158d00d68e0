/*
 * GET request for one department's items, whose route receives DepartmentId after the base
 * processing.
 */
using System;
using Talvador.Core;

namespace BELLERIA.Data
{
    [Endpoint("/{username}/quickshop/dept/id/{departmentId}/filterdays/none/sortby/name/geteveryitemfordept/", HttpMethod.GET)]
    public class MyProductsForDepartmentRequest : FdRequest
    {
        public string DepartmentId { get; set; }
        /// <summary>
        /// For "dairy" the path gets dept/id/dairy; a null id removes the placeholder.
        /// </summary>
        protected override string GetFullEndpoint(string endpointUri)
        {
            return base.GetFullEndpoint(endpointUri).Replace("{departmentId}", DepartmentId);
        }
    }
}
