using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Exchange.Admin;

namespace Database
{
    /// <summary>
    /// One tour project under a project master. Its texts point back to it through
    /// TblLanguage.ProjectId, so a new project is saved before its texts.
    /// </summary>
    public class TblProject
    {
        public TblProject()
        {
            // ProjectColors is a complex type, which EF can't store as null.
            ProjectColors = new ExProjectColors();
            Categories = new HashSet<TblCategory>();
            Levels = new HashSet<TblLevel>();
            Pois = new HashSet<TblPoi>();
            Tours = new HashSet<TblTour>();
            TblLanguages = new HashSet<TblLanguage>();
            Links = new HashSet<TblLink>();
        }

        [Key] public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Mapped in TalvevoDb with ProjectMasterId as the key.
        /// </summary>
        public virtual TblProjectMaster ProjectMaster { get; set; }
        public int? ProjectMasterId { get; set; }

        public ExProjectColors ProjectColors { get; set; }

        public virtual TblImage LogoImage { get; set; }
        public virtual TblImage BrowserIconImage { get; set; }
        public virtual TblImage TagOgImage { get; set; }
        public virtual TblRectangle ZoomRectangle { get; set; }
        public virtual TblFontFamily FontFamily { get; set; }
        public virtual TblAudio BackgroundMusic { get; set; }
        public virtual TblContent WellcomeContent { get; set; }
        public virtual TblPostcard PostCardSettings { get; set; }
        public virtual TblPlayerStaticText PlayerStaticsText { get; set; }

        public virtual TblLanguage LogoImageLink { get; set; }
        public virtual TblLanguage TagOgTitle { get; set; }
        public virtual TblLanguage TagOgDescription { get; set; }

        public virtual ICollection<TblCategory> Categories { get; set; }
        public virtual ICollection<TblLevel> Levels { get; set; }
        public virtual ICollection<TblPoi> Pois { get; set; }
        public virtual ICollection<TblTour> Tours { get; set; }
        /// <summary>
        /// Every text owned by the project; mapped in TalvevoDb.
        /// </summary>
        public virtual ICollection<TblLanguage> TblLanguages { get; set; }
        public virtual ICollection<TblLink> Links { get; set; }
    }
}
