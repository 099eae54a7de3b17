/*
 * Maps a stored image record to its exchange form by copying the high and low links; null input
 * yields null.
 */
using Exchange.Export;

namespace Database.Helper
{
    public static class DbImage
    {
        public static ExImage GetImageLinks(TblImage image)
        {
            if (image == null)
                return null;
            return new ExImage
            {
                Heigh = image.ImageHigh,
                Low = image.ImageLow
            };
        }
    }
}
