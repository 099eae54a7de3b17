/*
 * Converts a postcard entity into the player's export form. Each text goes through
 * DbLanguage.GetContent, with the requested language and a default-language fallback, and the
 * image links come from DbImage.GetImageLinks.
 */
using Database.Enums;
using Exchange.Admin;
using Exchange.Export;

namespace Database.Helper {
    public static class DbPostcard {

        public static ExPostcard GetPlayerPostcard( TblPostcard card, string language, string defaultLanguage ) {
            // A missing postcard gives a null export object. A null text row inside an existing
            // card instead gives "[Content Null]" for that field only.
            if( card == null ) {
                return null;
            }

            return new ExPostcard {
                PostcardImage = DbImage.GetImageLinks(card.PostcardImage),
                SuccessMessage = DbLanguage.GetContent( card.SuccessMessage, language, defaultLanguage ),
                FromMailDisplayname = DbLanguage.GetContent( card.FromMailDisplayname, language, defaultLanguage ),
                ToMailDisplayname = DbLanguage.GetContent( card.ToMailDisplayname, language, defaultLanguage ),
                MessageDisplayname = DbLanguage.GetContent( card.MessageDisplayname, language, defaultLanguage ),
                TitleDisplayname = DbLanguage.GetContent( card.TitleDisplayname, language, defaultLanguage ),
                SendDisplayname = DbLanguage.GetContent( card.SendDisplayname, language, defaultLanguage ),
                FailMessage = DbLanguage.GetContent( card.FailMessage, language, defaultLanguage ),
                ValFromMailRequired = DbLanguage.GetContent( card.ValFromMailRequired, language, defaultLanguage ),
                ValMessageRequired = DbLanguage.GetContent( card.ValMessageRequired, language, defaultLanguage ),
                ValToMailRequired = DbLanguage.GetContent( card.ValToMailRequired, language, defaultLanguage ),
            };
        }
    }
}
