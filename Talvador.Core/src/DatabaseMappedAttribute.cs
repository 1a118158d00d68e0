/*
 * Marker attribute with no members; only its presence on a target matters.
 */
using System;

namespace Talvador.Core
{
	public class DatabaseMappedAttribute : Attribute
	{
		public DatabaseMappedAttribute()
		{
		}
	}
}
