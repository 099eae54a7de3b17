/*
 * Builds one project's stylesheet from an embedded Less template. CreateProjectCss loads the
 * project from the database and gathers image items, colors and font data. CreateStyle then puts
 * the colors into the template and compiles it with dotless. Finally it swaps marker strings for
 * the image classes and font rules. ReadDefaultLessFile supplies the template from the assembly's
 * manifest resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Exchange.Export;
using Database.Helper.StyleGenerator;
using dotless.Core;

namespace Database.Helper.StyleGenerator
{
    public static class StyleGenerator
    {
        /// <summary>
        /// These four markers must appear in the template verbatim, because output is produced by
        /// plain string replacement.
        /// </summary>
        private const string HighResReplaceMark = "/**TODO:INSERTHIGHRESICONS**/";
        private const string LowResReplaceMark = "/**TODO:INSERTLOWRESICONS**/";
        private const string FontReplaceMark = "/**TODO:INSERTFONTS**/";
        private const string FontFamilyReplaceMark = "--FontFamily--";
        /// <summary>
        /// The manifest resource name must match the embedded file's namespace-qualified path, or
        /// reading the template fails.
        /// </summary>
        private const string DefaultLessResourceName = "Database.Helper.StyleGenerator.DefaultStyle.less";

        public static string CreateProjectCss(int projectId)
        {
            var imageItems = new List<ImageItem>();
            var fontItem = new FontItem();
            var colors = new Dictionary<string, string>();
            using (var db = new TalvevoDb())
            {
                // First throws if no project has this id.
                var project = db.TblProjects.First(x => x.Id == projectId);

                foreach (var poi in project.Pois)
                {
                    // Each POI yields two items with the same id but different types (Poi,
                    // VideoPoi), so their selectors stay distinct.
                    var poiImageItem = new ImageItem(poi.Id, poi.OverviewImage.ImageHigh, poi.OverviewImage.ImageLow,
                        ImageType.Poi);
                    var poiVideoIconImageItem = new ImageItem(poi.Id, poi.ImageMapVideo.ImageHigh,
                        poi.ImageMapVideo.ImageLow, ImageType.VideoPoi);
                    imageItems.Add(poiImageItem);
                    imageItems.Add(poiVideoIconImageItem);
                }

                foreach (var tour in project.Tours)
                {
                    var tourImageItem = new ImageItem(tour.Id, tour.OverviewImage.ImageHigh, tour.OverviewImage.ImageLow,
                        ImageType.Tour);
                    var tourVideoIconImageItem = new ImageItem(tour.Id, tour.ImageMapVideo.ImageHigh,
                        tour.ImageMapVideo.ImageLow, ImageType.VideoTour);
                    imageItems.Add(tourImageItem);
                    imageItems.Add(tourVideoIconImageItem);
                }
                // Categories contribute one item each, without a video icon variant.
                foreach (var category in project.Categories)
                {
                    var catImageItem = new ImageItem(category.Id, category.Image.ImageHigh, category.Image.ImageLow,
                        ImageType.Cat);
                    imageItems.Add(catImageItem);
                }

                var projectColorsEx = project.ProjectColors;
                // Every public property of ProjectColors becomes a color entry keyed by its name.
                // Each value is cast to string, so a property of another type would throw here.
                foreach (var projectColorProp in projectColorsEx.GetType().GetProperties())
                {
                    var colorValue = (string) projectColorProp.GetValue(projectColorsEx);
                    //wandel das 9 stellige argb Farb in 7 stellige rgb Farbe um
                    if (colorValue.Length == 9)
                    {
                        // A 9-character value is taken as #AARRGGBB and the alpha pair is dropped.
                        // For example, "#FF1A2B3C" becomes "#1A2B3C". Any other length passes
                        // through unchanged.
                        colorValue = "#" + colorValue.Substring(3);
                    }

                    colors.Add(projectColorProp.Name, colorValue);
                }
                fontItem.FontFamily = project.FontFamily.Name;
                // Built-in web fonts need no @font-face rules; only the family name is set.
                if (project.FontFamily.IsBuildInWebFont == false)
                {
                    var regularFont = project.FontFamily.Regular;
                    var boldFont = project.FontFamily.Bold;

                    if (regularFont != null)
                    {
                        fontItem.FontFace = "\n\n@font-face {\n" +
                                             "font-family: \"" + project.FontFamily.Name + "\";\n" +
                                             "src: url(\"" + regularFont.EotLink + "?#iefix\") format(\"eot\"),\n" +
                                             "url(\"" + regularFont.TtfLink + "\") format(\"truetype\"),\n" +
                                             "url(\"" + regularFont.WoffLink + "\") format(\"woff\");\n" +
                                             "}\n\n";
                       
                    }

                    if (boldFont != null)
                    {

                        // Appended rather than assigned, so the bold face follows the regular face
                        // when both exist.
                        fontItem.FontFace += "\n\n@font-face {\n" +
                                             "font-family: \"" + project.FontFamily.Name + "\";\n" +
                                             "src: url(\"" + boldFont.EotLink + "?#iefix\") format(\"eot\"),\n" +
                                             "url(\"" + boldFont.TtfLink + "\") format(\"truetype\"),\n" +
                                             "url(\"" + boldFont.WoffLink + "\") format(\"woff\");\n" +
                                             "font-weight: bold;\n" +
                                             "}\n\n";

                    }
                }

         
                return CreateStyle(imageItems, colors, fontItem);
            }
        }

        /// <summary>
        /// Color substitution happens before Less.Parse, so the template can use "--Name--" tokens
        /// wherever a Less value is expected.
        /// </summary>
        private static string CreateStyle(List<ImageItem> items, Dictionary<string, string> colors, FontItem font)
        {
            var defaultLess = ReadDefaultLessFile();
            foreach (var pair in colors)
            {
                defaultLess = defaultLess.Replace($"--{pair.Key}--", pair.Value);
            }


            // Markers and the font-family token are replaced after compilation. Replacement only
            // takes effect where they remain in the compiled output.
            var styleSheet = Less.Parse(defaultLess);

            var highResSb = new StringBuilder();
            var lowResSb = new StringBuilder();

            foreach (var item in items)
            {
                highResSb.AppendLine(item.ToCssHighresClassString());
                lowResSb.AppendLine(item.ToCssLowresClassString());
            }
            // Each item adds one rule to both builders. The high-res and low-res lists therefore
            // line up one-to-one, and each fills its own marker.
            return styleSheet.Replace(HighResReplaceMark, highResSb.ToString()).Replace(LowResReplaceMark, lowResSb.ToString()).Replace(FontReplaceMark, font.FontFace).Replace(FontFamilyReplaceMark, font.FontFamily);
        }

        private static string ReadDefaultLessFile()
        {
            var defaultStyle = "";
            try
            {
                // A missing resource gives a null stream, so the StreamReader constructor throws.
                // The catch below wraps that.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(DefaultLessResourceName))
                {
                    using (var reader = new StreamReader(stream))
                    {
                        defaultStyle = reader.ReadToEnd();
                    }
                }

            }
            catch (Exception e)
            {
                // Any read failure is rethrown with a German message that says the default Less
                // file could not be read. The original exception is kept as the inner exception.
                throw new Exception("Standard Less Datei konnte nicht gelesen werden", e);
            }
            return defaultStyle;
        }
    }
}
