using System.ComponentModel.DataAnnotations;

namespace Database
{
    /// <summary>
    /// A built-in web font needs no files; an uploaded one has a regular and a bold face.
    /// </summary>
    public class TblFontFamily
    {
        [Key] public int Id { get; set; }
        public string Name { get; set; }
        public bool IsBuildInWebFont { get; set; }

        public virtual TblFontSingle Regular { get; set; }
        public virtual TblFontSingle Bold { get; set; }
    }
}
