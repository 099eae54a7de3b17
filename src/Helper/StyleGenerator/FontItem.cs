/*
 * Holds a font family and a font face as plain strings.
 */
namespace Database.Helper.StyleGenerator
{
	public class FontItem
	{
		public string FontFamily;
		public string FontFace { get; set; }
	}
}
