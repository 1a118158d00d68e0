/*
 * Hands the runtime's type manager an empty Java package list and an empty converter list, so no
 * package lookups are registered. Lookup resolves a Java type name through a mapping table to a
 * managed Type, or returns null when the name is unmapped.
 */
using Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[0],
				new global::System.Converter<global::System.String, global::System.Type> [] {
				
				}
			);
		}

		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			string managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			if (managedType == null)
				return null;
			return global::System.Type.GetType (managedType);
		}

	}
}
