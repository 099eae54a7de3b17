/*
 * Entity for one content item that can carry localized text, a video, an audio track and an image.
 * ContentType comes from an enum in the Exchange namespace. Description and the four navigations
 * notify on every set, even when the value is unchanged. ContentType and AutoPlay raise nothing,
 * so bindings on those two won't refresh when code changes them.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using Database.Annotations;
using Exchange.Enums;

namespace Database
{
    public class TblContent : INotifyPropertyChanged
    {
        private string _description;
        private TblLanguage _content;
        private TblVideo _video;
        private TblAudio _audio;
        private TblImage _image;


        [Key]
        public int Id { get; set; }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Nothing in this class ties ContentType to which navigation is filled; any of the four
        /// may be set or null.
        /// </summary>
        public EnumContentType ContentType { get; set; }
        public bool AutoPlay { get; set; }

        /// <summary>
        /// Content is a TblLanguage, so its text is held once per language.
        /// </summary>
        public virtual TblLanguage Content
        {
            get => _content;
            set
            {
                _content = value;
                OnPropertyChanged();
            }
        }

        public virtual TblVideo Video
        {
            get => _video;
            set
            {
                _video = value;
                OnPropertyChanged();
            }
        }

        public virtual TblAudio Audio
        {
            get => _audio;
            set
            {
                _audio = value;
                OnPropertyChanged();
            }
        }

        public virtual TblImage Image
        {
            get => _image;
            set
            {
                _image = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called with no argument, this method takes the calling property's name through
        /// CallerMemberName.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
