/*
 * Department list from the browse endpoint; each department carries an item type, an icon image, a
 * name and an id.
 */
using System;
using System.Collections.Generic;

namespace BELLERIA.Data
{
	public class GetDepartmentsResponse : FdResponse
	{
		/// <summary>
		/// Starts with an empty list, so a response that never sets Departments can still be
		/// iterated.
		/// </summary>
		public GetDepartmentsResponse()
		{
            Departments = new List<Department>();
		}

		public List<Department> Departments { get; set; }
	}

	public class Department
    {
		public Department()
		{
		}

		public GroupItemType ItemType { get; set; }

		public Image Icon { get; set; }

	    public string Name { get; set; }
		
		public string Id { get; set; }
	}

	public class Image
    {
		public Image()
		{ 
		}

		public string Type { get; set; }

		public string Source { get; set; }

		public string Width { get; set; }

		public string Height { get; set; }
	}	
}
