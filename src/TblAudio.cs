/*
 * Entity for an audio item whose main MP3 link and tag are per-language TblLanguage texts, while
 * the background track's link and tag are plain strings.
 */
using System.ComponentModel.DataAnnotations;
using Database.Enums;

namespace Database
{
    public class TblAudio
    {
        [Key] public int Id { get; set; }
        /// <summary>
        /// This navigation has no key property, so EF6 stores the link as an independent
        /// association column.
        /// </summary>
        public virtual TblLanguage Mp3Link { get; set; }
        public virtual TblLanguage Mp3Tag { get; set; }
        
        public bool Loop { get; set; }

        public virtual string Mp3LinkBackground { get; set; }
        public virtual string Mp3TagBackground { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }

        public EnumAudioType AudioType { get; set; }
        public EnumContentState ContentState { get; set; }
    }
}
