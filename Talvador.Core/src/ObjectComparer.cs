/*
 * Decides whether two instances of T differ by comparing, with object.Equals, every property that
 * is not sqlite-net Ignore or PrimaryKey, not marked DontCompareForUpdate and not named
 * LastUpdate. The property list for each type is built once by reflection and cached in a static
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using SQLite;

namespace Talvador.Core
{
	public static class ObjectComparer
	{
		/// <summary>
		/// Stops at the first difference. Properties come from typeof(T), so members found only on
		/// a derived runtime type are not compared.
		/// </summary>
		public static bool HaveValuesChanged<T>(T oldO, T newO)
		{
			foreach (var property in GetPropertiesToCheck(typeof(T)))
			{
				// object.Equals treats two nulls as equal and uses each value's own Equals.
				if (!object.Equals(property.GetValue(oldO), property.GetValue(newO)))
				{
					return true;
				}
			}
		    return false;
		}

		private static List<PropertyInfo> GetPropertiesToCheck(Type t)
		{
			List<PropertyInfo> retVal;
			if (!propertiesForTypeToCheck.TryGetValue(t, out retVal))
			{
				propertiesForTypeToCheck[t] = retVal = new List<PropertyInfo>();
				foreach (PropertyInfo property in t.GetRuntimeProperties())
				{
					if (
						property.GetCustomAttribute<IgnoreAttribute>() == null
						&& property.GetCustomAttribute<PrimaryKeyAttribute>() == null
						&& property.GetCustomAttribute<DontCompareForUpdateAttribute>() == null
						&& property.Name != "LastUpdate"
						)
					{
						retVal.Add(property);
					}
				}
			}
			return retVal;
		}

		private static Dictionary<Type, List<PropertyInfo>> propertiesForTypeToCheck = new Dictionary<Type, List<PropertyInfo>>();
	}
}
