namespace Exchange.Export
{
    /// <summary>
    /// The high and low resolution links of one image.
    /// </summary>
    public class ExImage
    {
        public string Heigh { get; set; }
        public string Low { get; set; }
    }
}
