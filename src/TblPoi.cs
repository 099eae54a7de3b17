/*
 * EF entity for a point of interest, with virtual navigation properties. Its categories and tours
 * hang off join rows rather than direct references. The constructor starts both join collections
 * empty, so rows can be added before the POI is saved, as the example does.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Database
{
    /// <summary>
    /// A point of interest of a project, linked to categories and tours through join rows.
    /// </summary>
    public class TblPoi
    {
        public TblPoi()
        {
            // Without these sets, Add on TblCategories or TblTours would throw on a new POI.
            TblCategories = new HashSet<TblPoiCategory>();
            TblTours = new HashSet<TblTourPoi>();
        }

        [Key] public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Binds the TblProject navigation to the nullable ProjectId column below; the clone tests
        /// compare that column directly.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }

        public virtual TblImage OverviewImage { get; set; }
        public virtual TblImage ImageMapVideo { get; set; }
        public virtual TblLanguage HeaderText { get; set; }
        public virtual TblLanguage DetailText { get; set; }
        /// <summary>
        /// ClonePoi copies this content row and its text, but shares its image row with the source.
        /// </summary>
        public virtual TblContent Metadata { get; set; }
        public virtual TblLevel Level { get; set; }
        /// <summary>
        /// Points at a tour; the clone tests check that a copied POI refers to the copied tour, or
        /// keeps the source tour on a POI clone.
        /// </summary>
        public virtual TblJumpToTourActionSet TblJumpToTourActionSet { get; set; }

        public virtual ICollection<TblPoiCategory> TblCategories { get; set; }
        public virtual ICollection<TblTourPoi> TblTours { get; set; }
    }
}
