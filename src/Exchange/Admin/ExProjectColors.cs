namespace Exchange.Admin
{
    /// <summary>
    /// The project's colours as "#RRGGBB" or "#AARRGGBB". EF stores it as a complex type, and each
    /// property fills the "--Name--" mark of the same name in the LESS template.
    /// </summary>
    public class ExProjectColors
    {
        public string MainColor { get; set; }
        public string FontColor { get; set; }
        public string BackgroundColor { get; set; }
    }
}
