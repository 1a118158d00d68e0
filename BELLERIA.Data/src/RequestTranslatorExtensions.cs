/*
 * Converts booleans to and from "Y"/"N" strings; anything other than an exact "Y", including null,
 * reads as false.
 */
using System;

namespace BELLERIA.Data
{
	public static class RequestTranslatorExtensions
	{

		public static String ToYNString(this Boolean value)
		{
			return value ? "Y" : "N";
		}

		public static Boolean FromYNString(this String value)
		{
			return value == "Y";
		}
	}
}
