/*
 * Enumerations for language codes and content, image, audio, video and link kinds. Only
 * SupportedLanguages gives explicit values; the other enums number their members from 0 in the
 * order they are declared.
 */
namespace Database.Helper
{
    /// <summary>
    /// Members run from 0 to 8 with no gaps. Any stored or compared number maps to the member at
    /// that position, so renumbering would change what existing values mean.
    /// </summary>
    public enum SupportedLanguages
    {
        De = 0,
        En = 1,
        Fr = 2,
        It = 3,
        Zh = 4,
        Ar = 5,
        Es = 6,
        Tr = 7,
        Pt = 8

    }
}

namespace Database.Enums
{
    #region EnumValues

    /// <summary>
    /// Saved is 0 and Uploading is 1, so reordering members changes their numbers.
    /// </summary>
    public enum EnumContentState
    {
        Saved,
        Uploading
    }

    public enum EnumImageType
    {
        ProjectLogo,
        ContentThumbnail,
        MapOrVideoIcon
    }

    public enum EnumAudioType
    {
        Background,
        VideoStereo,
        VideoMono360,
        PoiNoAzure,
        PoiAzure
    }

    public enum EnumLanguageContentType
    {
        Link,
        Text,
        Html,
        Setting
    }

    public enum EnumVideoType
    {
        Zylindric,
        Sphere,
        Normal

    }

    public enum EnumLinkTypes
    {
        Web,
        Mail,
        Phone
    }

    public enum EnumLinkBehavior
    {
        NewWindow,
        SameWindow
    }
    #endregion
    #region EnumCreations
    /// <summary>
    /// Azure is the only member, with value 0.
    /// </summary>
    public enum EnumVideoHostType
    {
        Azure
    }
    #endregion
}
