/*
 * Holds one database record's image links and renders them as CSS classes. Each class sets a
 * background image. The high-res and low-res variants share one selector, so either set of rules
 * can be emitted for the same markup.
 */
using System;

namespace Database.Helper.StyleGenerator
{
    public class ImageItem
    {
        protected string HighResLink;
        protected int Id;
        protected ImageType ImageType;
        protected string LowResLink;

        public ImageItem(int dbId, string highreslink, string lowreslink, ImageType type)
        {
            Id = dbId;
            HighResLink = highreslink;
            LowResLink = lowreslink;
            ImageType = type;
        }

        /// <summary>
        /// The selector joins the enum name and the id. For example, ImageType.Poi with id 12 gives
        /// ".Poi_12" followed by a block that sets background-image: url(&lt;HighResLink&gt;).
        /// </summary>
        public string ToCssHighresClassString()
        {
            return $".{ImageType}_{Id}" + Environment.NewLine + "{" + Environment.NewLine +
                   $"background-image: url({HighResLink});" + Environment.NewLine +
                   "}";
        }

        /// <summary>
        /// Uses the same selector as the high-res version, so only the URL differs between the two
        /// outputs.
        /// </summary>
        public string ToCssLowresClassString()
        {
            return $".{ImageType}_{Id}" + Environment.NewLine + "{" + Environment.NewLine +
                   $"background-image: url({LowResLink});" + Environment.NewLine +
                   "}";
        }
    }
}
