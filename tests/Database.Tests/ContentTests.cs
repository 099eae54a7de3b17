/*
 * Checks how DbContent.GetContent turns a stored content row into its exported form for each
 * content type, picking the main link and the additional text by the requested language with a
 * fallback language. A shared caption row and picture row are reused in every case, and the
 * Content helper builds a fresh row of the wanted type each time. The last test checks that the
 * DbVideo and DbImage exporters copy their links and return null for a null row.
 */
using Database.Enums;
using Database.Helper;
using Exchange.Enums;
using Xunit;

namespace Database.Tests
{
    public class ContentTests
    {
        /// <summary>
        /// The tests only read this row: "de" gives "Bild" and "en" gives "Picture".
        /// </summary>
        private static readonly TblLanguage Caption = new TblLanguage { De = "Bild", En = "Picture" };
        private static readonly TblImage Picture = new TblImage { ImageHigh = "high.jpg", ImageLow = "low.jpg" };

        /// <summary>
        /// Each call returns a new row, so one case can set Audio, Image or Video without affecting
        /// another; AutoPlay is always set.
        /// </summary>
        private static TblContent Content(EnumContentType type) =>
            new TblContent { ContentType = type, Content = Caption, AutoPlay = true };

        [Fact]
        public void AudioSpeechTakesTheLanguageLinkElseTheBackgroundLink()
        {
            var c = Content(EnumContentType.AudioSpeech);
            // With "en" requested and "de" as fallback, the per-language link wins, so the content
            // is "en.mp3".
            c.Audio = new TblAudio { Mp3Link = new TblLanguage { De = "de.mp3", En = "en.mp3" }, Mp3LinkBackground = "bg.mp3" };
            var ex = DbContent.GetContent(c, "en", "de");
            Assert.Equal("en.mp3", ex.Content);
            // With no image the localized text is the additional content.
            Assert.Equal("Picture", ex.AdditionalContent);
            // CustomFlag is expected true for this row, whose AutoPlay the helper set.
            Assert.True(ex.CustomFlag);

            // Without the language link the background link is used, and an image with no high
            // version gives its low link as the additional content.
            c.Audio.Mp3Link = null;
            c.Image = new TblImage { ImageHigh = null, ImageLow = "low.jpg" };
            ex = DbContent.GetContent(c, "en", "de");
            Assert.Equal("bg.mp3", ex.Content);
            Assert.Equal("low.jpg", ex.AdditionalContent);
        }

        [Fact]
        public void ImageTypesGiveTheImageAndTheirCaption()
        {
            // Both types take the same path: the type is kept, the high image becomes the content,
            // and "de" picks the German caption.
            foreach (var type in new[] { EnumContentType.ImageFree, EnumContentType.Symbol })
            {
                var c = Content(type);
                c.Image = Picture;
                var ex = DbContent.GetContent(c, "de", "en");
                Assert.Equal(type, ex.ContentType);
                Assert.Equal("high.jpg", ex.Content);
                Assert.Equal("Bild", ex.AdditionalContent);
            }
        }

        [Fact]
        public void VideoMapAndTextTypesGiveTheirOwnContent()
        {
            var video = Content(EnumContentType.VideoFree);
            video.Video = new TblVideo { Link = "v.mp4", VideoType = EnumVideoType.Sphere };
            var ex = DbContent.GetContent(video, "de", "en");
            Assert.Equal("v.mp4", ex.Content);
            Assert.True(ex.CustomFlag);

            // A map image yields its high image as content even though the row also carries audio.
            var map = Content(EnumContentType.MapImage);
            map.Image = Picture;
            map.Audio = new TblAudio { Mp3LinkBackground = "map.mp3" };
            Assert.Equal("high.jpg", DbContent.GetContent(map, "de", "en").Content);

            // Caption has no French text, so "fr" falls back to "en" and the text itself becomes
            // the content, with no additional content; a null row exports as null.
            ex = DbContent.GetContent(Content(EnumContentType.Text), "fr", "en");
            Assert.Equal("Picture", ex.Content);
            Assert.Null(ex.AdditionalContent);
            Assert.Null(DbContent.GetContent(null, "de", "en"));
        }

        [Fact]
        public void VideoAndImageExportCopyTheirLinks()
        {
            var item = DbVideo.GetVideoItem(new TblVideo { Link = "v.mp4", VideoType = EnumVideoType.Zylindric });
            Assert.Equal("v.mp4", item.Link);
            Assert.Equal(EnumVideoType.Zylindric, item.VideoType);
            Assert.Null(DbVideo.GetVideoItem(null));
            Assert.Equal("low.jpg", DbImage.GetImageLinks(Picture).Low);
            Assert.Null(DbImage.GetImageLinks(null));
        }
    }
}
