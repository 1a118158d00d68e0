/*
 * Resolves Java type names from two websocket packages to managed types. RegisterPackages gives
 * TypeManager each package prefix together with a lookup function. A lookup fills its mapping
 * array on first use, then Lookup asks TypeManager for the matching managed type name and loads it
 * with Type.GetType.
 */
using System;
using System.Linq;
using Android.Runtime;
using Android.Content;
using Android.Content.Res;

using Java.Interop;
using Java.Lang;

namespace Java.Interop {
	/// <summary>
	/// Manages type registrations that are then used during JNIEnv.
	/// </summary>
	internal class __TypeRegistrations {

		static string[] package_org_java_websocket_framing_mappings;
		static string[] package_org_java_websocket_mappings;
	
		public static void RegisterPackages ()
		{
			// The arrays are paired by position: the prefix at index 0 goes with the converter at
			// index 0, and so on, so their order must stay the same.
			TypeManager.RegisterPackages (new string[] {  
				"org/java_websocket/framing",
				"org/java_websocket"
			},
			new Converter<string, Type> [] {  
				new Converter<string, Type> (lookup_org_java_websocket_framing_package),
				new Converter<string, Type> (lookup_org_java_websocket_package)
			});
		}

		/// <summary>
		/// Returns null when no entry matches javaType, and also when Type.GetType cannot load the
		/// named managed type.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			return Type.GetType (t);
		}

		static Type lookup_org_java_websocket_framing_package (string klass)
		{
			if (package_org_java_websocket_framing_mappings == null) {
				// Each entry has the form "java/name:Managed.Name"; a nested Java class written
				// with $, such as Framedata$Opcode, maps to the joined name FramedataOpcode.
				package_org_java_websocket_framing_mappings = new string[] {
					"org/java_websocket/framing/Framedata$Opcode:Org.Java_websocket.Framing.FramedataOpcode"
				};
			}
			return Lookup (package_org_java_websocket_framing_mappings, klass);
		}

		static Type lookup_org_java_websocket_package (string klass)
		{
			if (package_org_java_websocket_mappings == null) {
				package_org_java_websocket_mappings = new string[] {
					"org/java_websocket/WebSocket$READYSTATE:Org.Java_websocket.WebSocketREADYSTATE",
					"org/java_websocket/WebSocket$Role:Org.Java_websocket.WebSocketRole"
				};
			}
			return Lookup (package_org_java_websocket_mappings, klass);
		}
	}
}
