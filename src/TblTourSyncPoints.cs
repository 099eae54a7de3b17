using System.ComponentModel.DataAnnotations;

namespace Database
{
    /// <summary>
    /// A position of the tour's video at one time; mapped in TalvevoDb with TourId as the key.
    /// </summary>
    public class TblTourSyncPoints
    {
        [Key] public int Id { get; set; }

        public virtual TblTour TblTour { get; set; }
        public int? TourId { get; set; }

        public double Altitude { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int TimeId { get; set; }
    }
}
