/*
 * Entity for a category that belongs to an optional project. Only Description and Image raise
 * PropertyChanged when set, so a bound view refreshes for those two alone; the other properties
 * are plain auto-properties. The constructor fills both join collections with empty sets, so code
 * can add to them on a fresh category before it is saved.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Database.Annotations;

namespace Database
{
    /// <summary>
    /// Pois and Tours hold join rows, not the POIs and tours themselves. Both links are mapped in
    /// TalvevoDb.
    /// </summary>
    public class TblCategory : INotifyPropertyChanged
    {
        private string _description;
        private TblImage _image;

        public TblCategory()
        {
            Pois = new HashSet<TblPoiCategory>();
            Tours = new HashSet<TblTourCategory>();
        }

        [Key] public int Id { get; set; }

        /// <summary>
        /// ProjectId is nullable, so a category may have no project. The attribute ties this
        /// navigation to that column.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                // CallerMemberName supplies "Description" as the property name, so the setter
                // passes no argument.
                OnPropertyChanged();
            }
        }

        public int SortIndex { get; set; }

        public virtual TblImage Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged();
            }
        }
        public virtual TblLanguage HeaderText { get; set; }

        public virtual TblLanguage DetailText { get; set; }


        public virtual ICollection<TblPoiCategory> Pois { get; set; }
        public virtual ICollection<TblTourCategory> Tours { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call means nothing happens when no handler is attached.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
