/*
 * Marks properties that ObjectComparer leaves out when checking whether values changed.
 */
using System;

namespace Talvador.Core
{
	public class DontCompareForUpdateAttribute : Attribute
	{
		public DontCompareForUpdateAttribute()
		{
			
		}
	}
}
