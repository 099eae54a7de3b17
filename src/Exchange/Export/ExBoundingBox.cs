/*
 * Two corners of a map area, as the example prints them.
 */
namespace Exchange.Export
{
    public class ExBoundingBox
    {
        public ExVector LeftTop { get; set; }
        public ExVector RightBotton { get; set; }
    }
}
