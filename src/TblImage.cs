/*
 * Entity for an image kept in a high and a low version, each with its own link and name.
 */
using System.ComponentModel.DataAnnotations;
using Database.Enums;

namespace Database
{
    public class TblImage
    {
        [Key] public int Id { get; set; }

        /// <summary>
        /// AllowEmptyStrings lets validation accept "" while still rejecting null.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string ImageHigh { get; set; }
        [Required(AllowEmptyStrings = true)]
        public string ImageLow { get; set; }

        public string Name { get; set; }      
        public string Description { get; set; }

        public string NameHigh { get; set; }
        public string NameLow { get; set; }

        public EnumImageType ImageType { get; set; }
        public EnumContentState ContentState { get; set; }
    }
}
