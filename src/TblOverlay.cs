/*
 * Entity for an overlay whose image links and tags are per-language texts, and which owns a set of
 * levels.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Database.Enums;

namespace Database
{
    public class TblOverlay
    {
        public TblOverlay()
        {
            // Levels starts empty, so levels can be added to a new overlay before it is saved.
            Levels = new HashSet<TblLevel>();
        }

        [Key] public int Id { get; set; }

        public string Description { get; set; }
        public string Title { get; set; }

        public virtual TblLanguage OverlayImagesLink { get; set; }
        public virtual TblLanguage OverlayImagesLinkTag { get; set; }

        /// <summary>
        /// Mapped in TalvevoDb with TblLevel.OverlayId as the key.
        /// </summary>
        public virtual ICollection<TblLevel> Levels { get; set; }

        public EnumContentState ContentState { get; set; }
    }
}
