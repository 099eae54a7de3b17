/*
 * Join entity linking one POI to one category. Both keys are nullable and named in attributes that
 * match the mappings in TalvevoDb.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Database
{
    public class TblPoiCategory
    {
        [Key] public int Id { get; set; }

        [ForeignKey("TblPoiId")]
        public virtual TblPoi TblPoi { get; set; }
        public int? TblPoiId { get; set; }

        [ForeignKey("TblCategoryId")]
        public virtual TblCategory TblCategory { get; set; }
        public int? TblCategoryId { get; set; }
    }
}
