/*
 * Swaps one of Typeface's built-in static fonts for a font loaded from the app's assets. It also
 * holds static Typeface slots for custom fonts.
 */
using Android.Content;
using Android.Graphics;
using Java.Lang.Reflect;

namespace Talvador.Droid.Shared
{
    public static class FontHelper
    {
		public static void SetDefaultFont(Context context, string staticTypefaceFieldName, string fontAssetName)
		{
			Typeface regular = Typeface.CreateFromAsset(context.Assets, fontAssetName);
			ReplaceFont(staticTypefaceFieldName, regular);
		}

		private static void ReplaceFont(string staticTypefaceFieldName, Typeface newTypeface)
		{
			try
			{
				// Reflection on the Java Typeface class. Accessible lifts the private modifier,
				// and Set with a null target writes a static field, so code that reads that field
				// afterwards gets the new font.
				Java.Lang.Class staticField = Java.Lang.Class.FromType(typeof(Typeface));
                Field staticFont = staticField.GetDeclaredField(staticTypefaceFieldName);
				staticFont.Accessible = true;
				// A wrong field name or a refused write is swallowed, and the built-in font stays
				// as it was. A missing asset fails earlier, in SetDefaultFont, and is not caught.
				staticFont.Set(null, newTypeface);
			}
			catch (Java.Lang.NoSuchFieldException)
			{
			}
			catch (Java.Lang.IllegalAccessException)
			{
			}
		}

        /// <summary>
        /// Each slot starts as Typeface.Default, so text that uses a slot before it is assigned
        /// shows the system font.
        /// </summary>
        public static Typeface PrimaryTypeface = Typeface.Default;
        public static Typeface SecondaryTypeface = Typeface.Default;
        public static Typeface TertiaryTypeface = Typeface.Default;
        public static Typeface NewslabBook = Typeface.Default;
        public static Typeface NewslabMedium = Typeface.Default;
        public static Typeface Newslab = Typeface.Default;
        public static Typeface NewslabBold = Typeface.Default;
        public static Typeface SSGizmo = Typeface.Default;
        public static Typeface SSPika = Typeface.Default;
        public static Typeface GRAPHIK_REGULAR = Typeface.Default;
        public static Typeface VERDANA_BOLD = Typeface.Default;
    }
}
