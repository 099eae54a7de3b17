/*
 * Entity for a single ExVector point with a nullable TourId and a TblTour navigation.
 */
using System.ComponentModel.DataAnnotations;
using Exchange.Export;

namespace Database
{
    public class TblCoordinates
    {
        [Key] public int Id { get; set; }
        public ExVector Vector { get; set; }
        public int? TourId { get; set; }

        public virtual TblTour TblTour { get; set; }
    }
}
