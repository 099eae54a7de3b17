/*
 * Entity for a level that belongs to an optional project and an optional overlay and groups POIs
 * and tours. The constructor starts Pois and Tours as empty sets. Overlay and Description notify
 * when set, while HeaderText, SortIndex and the key properties do not.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Database.Annotations;

namespace Database
{
    public class TblLevel : INotifyPropertyChanged
    {
        private string _description;
        private TblOverlay _overlay;

        public TblLevel()
        {
            Pois = new HashSet<TblPoi>();
            Tours = new HashSet<TblTour>();
        }

        /// <summary>
        /// TalvevoDb maps neither collection, so EF6 conventions decide how these collections link
        /// to POIs and tours.
        /// </summary>
        public virtual ICollection<TblPoi> Pois { get; set; }
        public virtual ICollection<TblTour> Tours { get; set; }

        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The relation to TblOverlay is configured in TalvevoDb with OverlayId as the key.
        /// </summary>
        public virtual TblOverlay Overlay
        {
            get => _overlay;
            set
            {
                _overlay = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// This key is nullable, so a level can exist with no overlay.
        /// </summary>
        public int? OverlayId { get; set; }

        public virtual TblLanguage HeaderText { get; set; }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        public int SortIndex { get; set; }

        /// <summary>
        /// ProjectId is nullable, so a level may have no project. The attribute binds this
        /// navigation to that column.
        /// </summary>
        [ForeignKey("ProjectId")]
        public virtual TblProject TblProject { get; set; }
        public int? ProjectId { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
