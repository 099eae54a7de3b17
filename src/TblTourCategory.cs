using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Database
{
    /// <summary>
    /// Join row linking a tour to a category, the twin of TblPoiCategory.
    /// </summary>
    public class TblTourCategory
    {
        [Key] public int Id { get; set; }

        [ForeignKey("TblTourId")]
        public virtual TblTour TblTour { get; set; }
        public int? TblTourId { get; set; }

        [ForeignKey("TblCategoryId")]
        public virtual TblCategory TblCategory { get; set; }
        public int? TblCategoryId { get; set; }
    }
}
