using System.ComponentModel.DataAnnotations;
using Exchange.Export;

namespace Database
{
    /// <summary>
    /// A map section by two corners; both are complex types, so neither may be null when saved.
    /// </summary>
    public class TblRectangle
    {
        [Key] public int Id { get; set; }
        public ExVector LeftTop { get; set; }
        public ExVector RightBotton { get; set; }
    }
}
