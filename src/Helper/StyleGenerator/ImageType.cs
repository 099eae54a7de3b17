/*
 * Its member names become CSS class prefixes when ImageItem builds selectors.
 */
namespace Database.Helper.StyleGenerator
{
    public enum ImageType
    {
        Poi = 0,
        Tour = 1,
        Cat = 2,
        VideoPoi = 3,
        VideoTour = 4
    }
}
