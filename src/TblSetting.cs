/*
 * Entity for one key/value setting; both parts are required, and Key is at most 50 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Database
{
    public class TblSetting
    {
        [Key]
        public int Id { get; set; }

        [Required, StringLength(50)]
        public string Key { get; set; }

        [Required]
        public string Value { get; set; }
    }
}
