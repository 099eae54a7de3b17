/*
 * Converts a stored content record into an exchange content object, choosing by the record's
 * content type which stored fields fill Content, AdditionalContent and CustomFlag. Localised text
 * and the speech MP3 link are resolved through DbLanguage.GetContent with the requested and
 * default language.
 */
using Exchange.Export;

namespace Database.Helper
{
    /// <summary>
    /// set with DbLanguage.GetContent
    /// </summary>
    public static class DbContent
    {
        public static ExContent GetContent(TblContent dbContent, string language, string defaultLanguage)
        {
            // A null record yields null rather than an empty object.
            if (dbContent == null)
                return null;
            var result = new ExContent()
            {
                ContentType = dbContent.ContentType,
            };

            switch (dbContent.ContentType)
            {
                case Exchange.Enums.EnumContentType.AudioSpeech:
                    // Speech prefers the localised MP3 link and falls back to the background MP3
                    // link only when Mp3Link or Audio is missing; that fallback may itself be
                    // null.
                    result.Content = dbContent.Audio?.Mp3Link == null
                        ? dbContent.Audio?.Mp3LinkBackground
                        : DbLanguage.GetContent(dbContent.Audio.Mp3Link, language, defaultLanguage);
                    // The high-resolution image comes first, then the low one, and the localised
                    // text is used only when neither exists.
                    result.AdditionalContent = dbContent?.Image?.ImageHigh ?? dbContent?.Image?.ImageLow ?? DbLanguage.GetContent(dbContent.Content, language, defaultLanguage);
                    result.CustomFlag = dbContent.AutoPlay;
                    break;
                case Exchange.Enums.EnumContentType.ImageFree:
                case Exchange.Enums.EnumContentType.Symbol:
                    // Free images and symbols put the image in Content and the localised text in
                    // AdditionalContent.
                    result.Content = dbContent?.Image?.ImageHigh ?? dbContent?.Image?.ImageLow;
                    result.AdditionalContent = DbLanguage.GetContent(dbContent.Content, language, defaultLanguage);
                    break;
                case Exchange.Enums.EnumContentType.VideoFree:
                    result.Content = dbContent.Video.Link;
                    result.CustomFlag = dbContent.AutoPlay;
                    break;
                case Exchange.Enums.EnumContentType.MapImage:
                    result.Content = dbContent?.Image?.ImageHigh ?? dbContent?.Image?.ImageLow;
                    result.CustomFlag = dbContent.AutoPlay;
                    break;
                default:
                    // Every other content type carries only the localised text.
                    result.Content = DbLanguage.GetContent(dbContent.Content, language, defaultLanguage);
                    break;
            }
            return result;
        }
    }
}
