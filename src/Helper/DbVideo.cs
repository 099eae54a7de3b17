using System.Linq;
using Exchange.Export;

namespace Database.Helper
{
    public static class DbVideo
    {
        /// <summary>
        /// if TblVideo from Database is null => null is returned
        /// </summary>
        public static ExVideoItem GetVideoItem(TblVideo video)
        {
            // A null video maps to null rather than to an empty item.
            if (video == null)
                return null;
            return new ExVideoItem()
            {
                Link = video.Link,
                VideoType = video.VideoType
            };
        }
    }
}
