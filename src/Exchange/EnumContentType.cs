namespace Exchange.Enums
{
    /// <summary>
    /// Stored as a number, so new members go at the end.
    /// </summary>
    public enum EnumContentType
    {
        Text,
        AudioSpeech,
        ImageFree,
        Symbol,
        VideoFree,
        MapImage
    }
}
