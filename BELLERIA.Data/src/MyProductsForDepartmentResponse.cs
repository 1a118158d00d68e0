/*
 * Response listing product ids, each wrapped in a MyProductsForDepartment object.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class MyProductsForDepartmentResponse : FdResponse
    {
        public List<MyProductsForDepartment> Products { get; set; }
    }

    public class MyProductsForDepartment
    {
        public string ProductId { get; set; }
    }
}
