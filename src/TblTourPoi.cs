using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Database
{
    /// <summary>
    /// Join row linking a POI to a tour, with the range in which the POI shows on that tour.
    /// </summary>
    public class TblTourPoi
    {
        [Key] public int Id { get; set; }

        [ForeignKey("TblTourId")]
        public virtual TblTour TblTour { get; set; }
        public int? TblTourId { get; set; }

        [ForeignKey("TblPoiId")]
        public virtual TblPoi TblPoi { get; set; }
        public int? TblPoiId { get; set; }

        public double PoiVisibilityRangeTour { get; set; }
    }
}
