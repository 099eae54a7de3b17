/*
 * Entity Framework 6 context that exposes one DbSet per table and wires the one-to-many links
 * between them. The constructor binds the context to Constants.ConnectionStringV3 and raises the
 * command timeout. EF6 builds the model once per context type and caches it, calling
 * OnModelCreating in the process. Each block there pairs a collection on the parent with the
 * back-reference and foreign key on the child. The [ForeignKey] attributes on the entity classes
 * name the same key columns, so the two must stay in step.
 */
using System.Data.Entity;
using Exchange;

namespace Database
{
    public class TalvevoDb : DbContext
    {
        /// <summary>
        /// EF6 treats the string passed to the base constructor as either a connection-string name
        /// or a full connection string, and opens no connection until the first query.
        /// </summary>
        public TalvevoDb()
            : base(Constants.ConnectionStringV3)
        {
            // The timeout is in seconds, so each command from this context may run for up to 200
            // seconds before it fails. It applies to this instance only.
            Database.CommandTimeout = 200;
        }

        /// <summary>
        /// The sets are virtual so that a derived context or a mocking library can replace them.
        /// </summary>
        public virtual DbSet<TblFontSingle> TblFontsSingle { get; set; }
        public virtual DbSet<TblOverlay> TblOverlays { get; set; }
        public virtual DbSet<TblProjectMaster> TblProjectsMasters { get; set; }
        public virtual DbSet<TblSetting> TblSettings { get; set; }
        public virtual DbSet<TblPostcard> TblPostcards { get; set; }
        public virtual DbSet<TblContent> TblContents { get; set; }
        public virtual DbSet<TblLanguage> TblLanguages { get; set; }
        public virtual DbSet<TblPlayerStaticText> TblPlayerLabelTexts { get; set; }
        public virtual DbSet<TblAudio> TblAudios { get; set; }
        public virtual  DbSet<TblImage> TblImages { get;set; }
        public virtual DbSet<TblTourCategory> TblTourCategories { get; set; }
        public virtual DbSet<TblTourPoi> TblTourPois { get; set; }
        public virtual DbSet<TblPoiCategory> TblPoiCategories { get; set; }
        public virtual DbSet<TblCategory> TblCategories { get; set; }
        public virtual DbSet<TblTour> TblTours { get; set; }
        public virtual DbSet<TblPoi> TblPois { get; set; }
        public virtual DbSet<TblCoordinates> TblCoordinates { get; set; }
        public virtual DbSet<TblJumpToTourActionSet> TblJumpToTourActionSet { get; set; }
        public virtual DbSet<TblLevel> TblLevel { get; set; }
        public virtual DbSet<TblProject> TblProjects { get; set; }
        public virtual DbSet<TblRectangle> TblRectangle { get; set; }
        public virtual DbSet<TblTourSyncPoints> TblTourSyncPoints { get; set; }
        public virtual DbSet<TblVideo360Container> TblVideo360Containers { get; set; }
        public virtual DbSet<TblVideo> TblVideos { get; set; }
        public virtual DbSet<TblFontFamily> TblFontFamilies { get; set; }
        public virtual DbSet<TblLink> TblLinks { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // WithOptional makes each child's foreign key optional, so a child such as a level can
            // exist without a parent. The name passed to HasForeignKey must exist as a property on
            // the child class.
            modelBuilder.Entity<TblOverlay>()
                .HasMany(e => e.Levels)
                .WithOptional(e => e.Overlay)
                .HasForeignKey(e => e.OverlayId);

            modelBuilder.Entity<TblProjectMaster>()
                .HasMany(e => e.TblProjects)
                .WithOptional(e => e.ProjectMaster)
                .HasForeignKey(e => e.ProjectMasterId);

            modelBuilder.Entity<TblProject>()
                .HasMany(e => e.TblLanguages)
                .WithOptional(e => e.TblProject)
                .HasForeignKey(e => e.ProjectId);

            // TblTour is the parent of five collections. Three of them use TourId as the key and
            // two use TblTourId, and each name must match the child's property exactly.
            modelBuilder.Entity<TblTour>()
                .HasMany(e => e.TblTourPoints)
                .WithOptional(e => e.TblTour)
                .HasForeignKey(e => e.TourId);

            modelBuilder.Entity<TblTour>()
                .HasMany(e => e.TblTourSyncPoints)
                .WithOptional(e => e.TblTour)
                .HasForeignKey(e => e.TourId);

            modelBuilder.Entity<TblTour>()
                .HasMany(e => e.TblCategories)
                .WithOptional(e => e.TblTour)
                .HasForeignKey(e => e.TblTourId);

            modelBuilder.Entity<TblTour>()
                .HasMany(e => e.TblJumpToTourActionSet)
                .WithOptional(e => e.TblTour)
                .HasForeignKey(e => e.TourId);

            modelBuilder.Entity<TblTour>()
                .HasMany(e => e.TblPois)
                .WithOptional(e => e.TblTour)
                .HasForeignKey(e => e.TblTourId);

            modelBuilder.Entity<TblPoi>()
                .HasMany(e => e.TblCategories)
                .WithOptional(e => e.TblPoi)
                .HasForeignKey(e => e.TblPoiId);

            modelBuilder.Entity<TblPoi>()
                .HasMany(e => e.TblTours)
                .WithOptional(e => e.TblPoi)
                .HasForeignKey(e => e.TblPoiId);

            // TblCategory.Pois holds TblPoiCategory rows, so this block makes TblCategoryId the
            // key back to the category, the same column that TblPoiCategory's attribute names.
            modelBuilder.Entity<TblCategory>()
                .HasMany(e => e.Pois)
                .WithOptional(e => e.TblCategory)
                .HasForeignKey(e => e.TblCategoryId);

            modelBuilder.Entity<TblCategory>()
                .HasMany(e => e.Tours)
                .WithOptional(e => e.TblCategory)
                .HasForeignKey(e => e.TblCategoryId);
        }
    }
}
