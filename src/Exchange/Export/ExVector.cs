namespace Exchange.Export
{
    /// <summary>
    /// A position in degrees. EF stores it as a complex type.
    /// </summary>
    public class ExVector
    {
        public double Lat { get; set; }
        public double Lon { get; set; }
    }
}
