/*
 * Stores a sample project and checks the CSS text that StyleGenerator.CreateProjectCss builds for
 * it: colours, the font family and @font-face rules, and per-item background image classes. The
 * second test stores a built-in web font and a 7-digit colour, and expects no @font-face rule.
 */
using System.Text.RegularExpressions;
using Xunit;
using Generator = Database.Helper.StyleGenerator.StyleGenerator;

namespace Database.Tests
{
    public class StyleTests : DatabaseTest
    {
        [Fact]
        public void ProjectCssHoldsColoursFontsAndImageClasses()
        {
            var s = SampleProject.Store(mainColor: "#FF112233");
            var css = Generator.CreateProjectCss(s.ProjectId);

            // The 9-digit ARGB colour reaches the compiled CSS as RGB, the 7-digit one unchanged.
            Assert.Contains("color: #112233;", css);
            Assert.Contains("color: #000000;", css);
            Assert.Contains("background-color: #FFFFFF;", css);
            Assert.Contains("font-family: \"Sample Sans\"", css);
            Assert.DoesNotContain("--", css);
            // Two @font-face rules are expected, matching the regular and bold files Store
            // uploads.
            Assert.Equal(2, Regex.Matches(css, "@font-face").Count);
            Assert.Contains("url(\"r.eot?#iefix\")", css);
            // The bold rule is expected to end with the woff source followed by a bold weight.
            Assert.Contains("url(\"b.woff\") format(\"woff\");\nfont-weight: bold;", css);

            // The text from the first "min-width" up to the first "max-width" is the high section,
            // and everything from "max-width" on is the low section.
            var high = css.Substring(css.IndexOf("min-width"), css.IndexOf("max-width") - css.IndexOf("min-width"));
            var low = css.Substring(css.IndexOf("max-width"));
            foreach (var (selector, image) in new[] { ($".Poi_{s.PoiId}", "poi"), ($".VideoPoi_{s.PoiId}", "poivideo"),
                ($".Tour_{s.TourId}", "tour"), ($".VideoTour_{s.TourId}", "tourvideo"), ($".Cat_{s.CategoryId}", "cat") })
            {
                // Each POI, POI video, tour, tour video and category class must use its _high
                // image in the high section and its _low image in the low section.
                Assert.Contains($"{selector}\n{{\nbackground-image: url({image}_high.jpg);", high);
                Assert.Contains($"{selector}\n{{\nbackground-image: url({image}_low.jpg);", low);
            }
        }

        [Fact]
        public void BuiltInWebFontGetsNoFontFace()
        {
            // A 7-digit colour and no uploaded font files are stored here.
            var s = SampleProject.Store(mainColor: "#112233", uploadedFont: false);
            var css = Generator.CreateProjectCss(s.ProjectId);
            Assert.DoesNotContain("@font-face", css);
            Assert.Contains("color: #112233;", css);
            Assert.Contains("font-family: \"Sample Sans\"", css);
        }
    }
}
