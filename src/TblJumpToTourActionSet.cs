/*
 * Entity for an action set with an optional tour, a time point, an optional zoom level and a set
 * of POIs. Millisecond and ZoomLevel raise PropertyChanged on every set, even when the value does
 * not change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Database.Annotations;

namespace Database
{
    public class TblJumpToTourActionSet : INotifyPropertyChanged
    {
        /// <summary>
        /// Because this is nullable, "no zoom" is a state distinct from a zoom of 0.
        /// </summary>
        private double? _zoomLevel;
        private double _millisecond;

        public TblJumpToTourActionSet()
        {
            // The set starts empty, so POIs can be added before the action set is saved.
            TblPois = new HashSet<TblPoi>();
        }

        [Key] public int Id { get; set; }

        public double Millisecond
        {
            get => _millisecond;
            set
            {
                _millisecond = value;
                OnPropertyChanged();
            }
        }
        public double? ZoomLevel
        {
            get => _zoomLevel;
            set
            {
                _zoomLevel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// TalvevoDb configures no mapping for this collection, so EF6 conventions decide how it
        /// links to POIs.
        /// </summary>
        public virtual ICollection<TblPoi> TblPois { get; set; }

        /// <summary>
        /// This attribute and the mapping in TalvevoDb both name TourId. They must agree or
        /// building the model fails.
        /// </summary>
        [ForeignKey("TourId")]
        public virtual TblTour TblTour { get; set; }
        public int? TourId { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
