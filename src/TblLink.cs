/*
 * Entity for a project link with a glyph icon name, type and behaviour enums, a localized title
 * and target, an optional image and a sort index.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Database.Enums;

namespace Database
{
    public class TblLink
    {
        [Key] public int Id { get; set; }
        public int SortIndex { get; set; }

        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }


        public string Glyphicon { get; set; }

        public EnumLinkTypes LinkType { get; set; }
        public EnumLinkBehavior LinkBehavior { get; set; }

        public virtual TblLanguage Title { get; set; }
        /// <summary>
        /// Link is a TblLanguage, so the target can differ per language.
        /// </summary>
        public virtual TblLanguage Link { get; set; }

        public virtual TblImage Image { get; set; }

        public string Name { get; set; }
    }
}
