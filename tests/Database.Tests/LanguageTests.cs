/*
 * Checks the DbLanguage lookups on a language row: reading by ISO code with a fallback code,
 * reading by enum with no fallback, listing the supported languages from a separated code string,
 * and the default player texts and postcard made for a new project. Unknown codes raise
 * NotSupportedException once no fallback applies.
 */
using System;
using Database.Helper;
using Xunit;

namespace Database.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Fr is empty on purpose, so the fallback for an empty column can be checked.
        /// </summary>
        private static readonly TblLanguage Row = new TblLanguage { De = "Teilen", En = "Share", Fr = "" };

        [Fact]
        public void GetContentReadsTheLanguageAndFallsBackToTheDefault()
        {
            // The code is matched whatever its case, so "DE" reads the De column.
            Assert.Equal("Teilen", DbLanguage.GetContent(Row, "DE", "en"));
            // An empty column and an unknown code both fall back to the default language.
            Assert.Equal("Share", DbLanguage.GetContent(Row, "fr", "en"));
            Assert.Equal("Share", DbLanguage.GetContent(Row, "xx", "en"));
            Assert.Equal("[Content Null]", DbLanguage.GetContent(null, "de", "en"));
            // If the default code is also unknown, there is nothing left to fall back to and the
            // call throws.
            Assert.Throws<NotSupportedException>(() => DbLanguage.GetContent(Row, "xx", "yy"));
        }

        [Fact]
        public void GetSupportedLanguagesListsEachCodeWithItsName()
        {
            var names = new TblLanguage { De = "Deutsch", En = "English" };
            // Empty entries between the semicolons are skipped and each code keeps its case, so
            // "de;;EN;" gives two entries named from the matching columns.
            var list = DbLanguage.GetSupportedLanguages(names, "de;;EN;");
            Assert.Equal(2, list.Count);
            Assert.Equal("de", list[0].IsoCode);
            Assert.Equal("Deutsch", list[0].DisplayName);
            Assert.Equal("EN", list[1].IsoCode);
            Assert.Equal("English", list[1].DisplayName);
            Assert.Throws<NotSupportedException>(() => DbLanguage.GetSupportedLanguages(names, "de;xx"));
        }

        [Fact]
        public void GetTextSelectsByEnumWithoutFallback()
        {
            // With no fallback, the empty French column comes back as it is.
            Assert.Equal("Share", DbLanguage.GetText(Row, SupportedLanguages.En));
            Assert.Equal("", DbLanguage.GetText(Row, SupportedLanguages.Fr));
            Assert.Null(DbLanguage.GetText(null, SupportedLanguages.De));
        }

        [Fact]
        public void PlayerTextsOfANewProjectFallBackToTheDefaultLanguage()
        {
            // An unsaved project is enough to build the defaults; French is missing from them, so
            // "fr" returns the English texts.
            var texts = DbLanguage.GetDefaultStaticText(new TblProject());
            var fr = DbLanguage.GetStaticTextPlayer(texts, "fr", "en");
            Assert.Equal("Share", fr.TooltipShare);
            Assert.Equal("Tour", fr.LabelTours);
            Assert.Equal("Like", fr.LikeLinkQuickinfo);
            var de = DbLanguage.GetStaticTextPlayer(texts, "de", "en");
            Assert.Equal("Teilen", de.TooltipShare);
            Assert.Equal("Nein", de.LabelNo);
        }

        [Fact]
        public void PostcardOfANewProjectExportsItsTextsAndImage()
        {
            // Italian is missing from the default postcard, so the "de" fallback gives the German
            // texts.
            var card = DbLanguage.GetDefaultPostcard(new TblProject());
            card.PostcardImage = new TblImage { ImageHigh = "card_high.jpg", ImageLow = "card_low.jpg" };
            var ex = DbPostcard.GetPlayerPostcard(card, "it", "de");
            Assert.Equal("Senden", ex.SendDisplayname);
            Assert.Equal("Nachricht konnte nicht verschickt werden", ex.FailMessage);
            Assert.Equal("Empfänger-Email benötigt", ex.ValToMailRequired);
            Assert.Equal("card_high.jpg", ex.PostcardImage.Heigh);
            Assert.Equal("card_low.jpg", ex.PostcardImage.Low);
            Assert.Null(DbPostcard.GetPlayerPostcard(null, "de", "en"));
        }
    }
}
