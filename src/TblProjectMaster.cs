/*
 * Entity for a master record that groups projects. TalvevoDb maps TblProjects with
 * TblProject.ProjectMasterId as the optional key.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Database
{
    public class TblProjectMaster
    {
        public TblProjectMaster()
        {
            TblProjects = new HashSet<TblProject>();
        }

        public virtual ICollection<TblProject> TblProjects { get; set; }

        [Key] public int Id { get; set; }

        /// <summary>
        /// EF6 validation on save rejects a null, empty or longer-than-150-character name.
        /// </summary>
        [Required]
        [StringLength(150)]
        public string Name { get; set; }

        [StringLength(50)]
        public string Commissionnumber { get; set; }
        public string VirtualDirectory { get; set; }
    }
}
