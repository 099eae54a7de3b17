/*
 * Entity that holds one text in nine languages, one column per language code, plus a required
 * Description and a content type. Its properties are plain auto-properties that raise no
 * PropertyChanged event.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Database.Annotations;
using Database.Enums;

namespace Database
{
    public class TblLanguage : INotifyPropertyChanged
    {
        [Key] public int Id { get; set; }

        public EnumLanguageContentType ContentType { get; set; }

        /// <summary>
        /// TalvevoDb also uses ProjectId as the key of TblProject.TblLanguages, so both places
        /// depend on this name.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }

        /// <summary>
        /// Without AllowEmptyStrings, EF6 validation on save rejects both null and an empty string
        /// here.
        /// </summary>
        [Required]
        public string Description { get; set; }
        public string De { get; set; }
        public string En { get; set; }
        public string Fr { get; set; }
        public string It { get; set; }
        public string Zh { get; set; }
        public string Ar { get; set; }
        public string Es { get; set; }
        public string Tr { get; set; }
        public string Pt { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
