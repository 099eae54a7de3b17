/*
 * One supported language: its code and its display name.
 */
namespace Exchange.Export
{
    public class ExLanguage
    {
        public string IsoCode { get; set; }
        public string DisplayName { get; set; }
    }
}
