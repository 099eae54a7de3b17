/*
 * Entity for one video, keyed by Id, with its link and type.
 */
using System.ComponentModel.DataAnnotations;
using Database.Enums;

namespace Database
{
    public class TblVideo
    {
        [Key] public int Id { get; set; }
        public string Link { get; set; }
        public EnumVideoType VideoType { get; set; }
    }
}
