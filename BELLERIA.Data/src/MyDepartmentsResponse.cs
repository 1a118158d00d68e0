/*
 * Response holding a list of departments, each a Label and an Id string.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class MyDepartmentsResponse : FdResponse
    {
        
        public List<MyDepartment> Departments { get; set; }
    }

    public class MyDepartment
    {
        public string Label { get; set; }
        public string Id { get; set; }
    }
}
