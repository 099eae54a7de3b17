/*
 * Describes one tour row for Entity Framework: plain columns, an optional link to its project
 * through the nullable ProjectId, single references to images, a zoom rectangle, texts, a level, a
 * video container and an icon position, and five child collections that the constructor starts
 * empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Database
{
    /// <summary>
    /// A 360° video tour of a project. The tour and its icon position point at each other, so the
    /// tour is saved before its icon.
    /// </summary>
    public class TblTour
    {
        public TblTour()
        {
            // The collections start as empty HashSets so that code building a new tour can add
            // child rows without a null check.
            TblCategories = new HashSet<TblTourCategory>();
            TblPois = new HashSet<TblTourPoi>();
            TblTourPoints = new HashSet<TblCoordinates>();
            TblJumpToTourActionSet = new HashSet<TblJumpToTourActionSet>();
            TblTourSyncPoints = new HashSet<TblTourSyncPoints>();
        }

        [Key] public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The attribute makes ProjectId below the foreign key of TblProject, so both describe one
        /// column; a null ProjectId leaves the tour without a project.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }

        public virtual TblImage OverviewImage { get; set; }
        public virtual TblImage ImageMapVideo { get; set; }
        public virtual TblRectangle ZoomRectangle { get; set; }
        public virtual TblLanguage HeaderText { get; set; }
        public virtual TblLanguage DetailText { get; set; }
        public virtual TblLevel Level { get; set; }
        public virtual TblVideo360Container TblVideo360Container { get; set; }
        public virtual TblCoordinates TourIconPosition { get; set; }

        /// <summary>
        /// The five collections are mapped in TalvevoDb.
        /// </summary>
        public virtual ICollection<TblTourCategory> TblCategories { get; set; }
        public virtual ICollection<TblTourPoi> TblPois { get; set; }
        public virtual ICollection<TblCoordinates> TblTourPoints { get; set; }
        public virtual ICollection<TblJumpToTourActionSet> TblJumpToTourActionSet { get; set; }
        public virtual ICollection<TblTourSyncPoints> TblTourSyncPoints { get; set; }
    }
}
