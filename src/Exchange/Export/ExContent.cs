using Exchange.Enums;

namespace Exchange.Export
{
    /// <summary>
    /// One content item for the player; what Content and AdditionalContent hold depends on
    /// ContentType.
    /// </summary>
    public class ExContent
    {
        public EnumContentType ContentType { get; set; }
        public string Content { get; set; }
        public string AdditionalContent { get; set; }
        public bool CustomFlag { get; set; }
    }
}
