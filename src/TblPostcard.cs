/*
 * Entity for the postcard form: its field captions, validation messages, send caption and result
 * messages are per-language TblLanguage texts, and it holds one postcard image. Only PostcardImage
 * raises PropertyChanged when set; the text navigations are plain auto-properties.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Database.Annotations;

namespace Database
{
    public class TblPostcard : INotifyPropertyChanged
    {
        private TblImage _postcardImage;

        [Key]
        public int Id { get; set; }

        public virtual TblLanguage FromMailDisplayname { get; set; }
        public virtual TblLanguage ToMailDisplayname { get; set; }
        public virtual TblLanguage MessageDisplayname { get; set; }
        public virtual TblLanguage TitleDisplayname { get; set; }
        /// <summary>
        /// These are stored message texts; nothing in this class checks the mail or message fields.
        /// </summary>
        public virtual TblLanguage ValFromMailRequired { get; set; }
        public virtual TblLanguage ValToMailRequired { get; set; }
        public virtual TblLanguage ValMessageRequired { get; set; }
        public virtual TblLanguage SendDisplayname { get; set; }
        public virtual TblLanguage SuccessMessage { get; set; }
        public virtual TblLanguage FailMessage { get; set; }

        public virtual TblImage PostcardImage
        {
            get => _postcardImage;
            set
            {
                _postcardImage = value;
                // Raised on every set, even when the same image is assigned again.
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
