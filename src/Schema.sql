-- The tables of TalvevoDb, named as EF maps them. The SQLite stand-in (stubs/SQLiteDatabase.cs)
-- runs this script on a database that has no tables yet.

CREATE TABLE TblAudios (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Loop INTEGER NOT NULL,
    Mp3LinkBackground TEXT,
    Mp3TagBackground TEXT,
    Title TEXT,
    Description TEXT,
    AudioType INTEGER NOT NULL,
    ContentState INTEGER NOT NULL,
    Mp3Link_Id INTEGER,
    Mp3Tag_Id INTEGER
);

CREATE TABLE TblLanguages (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ContentType INTEGER NOT NULL,
    ProjectId INTEGER,
    Description TEXT NOT NULL,
    De TEXT,
    En TEXT,
    Fr TEXT,
    It TEXT,
    Zh TEXT,
    Ar TEXT,
    Es TEXT,
    Tr TEXT,
    Pt TEXT
);

CREATE TABLE TblProjects (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Description TEXT,
    ProjectMasterId INTEGER,
    ProjectColors_MainColor TEXT,
    ProjectColors_FontColor TEXT,
    ProjectColors_BackgroundColor TEXT,
    BackgroundMusic_Id INTEGER,
    BrowserIconImage_Id INTEGER,
    FontFamily_Id INTEGER,
    LogoImage_Id INTEGER,
    LogoImageLink_Id INTEGER,
    PlayerStaticsText_Id INTEGER,
    PostCardSettings_Id INTEGER,
    TagOgDescription_Id INTEGER,
    TagOgImage_Id INTEGER,
    TagOgTitle_Id INTEGER,
    WellcomeContent_Id INTEGER,
    ZoomRectangle_Id INTEGER
);

CREATE TABLE TblImages (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ImageHigh TEXT NOT NULL,
    ImageLow TEXT NOT NULL,
    Name TEXT,
    Description TEXT,
    NameHigh TEXT,
    NameLow TEXT,
    ImageType INTEGER NOT NULL,
    ContentState INTEGER NOT NULL
);

CREATE TABLE TblCategories (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjectId INTEGER,
    Description TEXT,
    SortIndex INTEGER NOT NULL,
    DetailText_Id INTEGER,
    HeaderText_Id INTEGER,
    Image_Id INTEGER
);

CREATE TABLE TblPoiCategories (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TblPoiId INTEGER,
    TblCategoryId INTEGER
);

CREATE TABLE TblPois (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Description TEXT,
    ProjectId INTEGER,
    DetailText_Id INTEGER,
    HeaderText_Id INTEGER,
    ImageMapVideo_Id INTEGER,
    Level_Id INTEGER,
    TblJumpToTourActionSet_Id INTEGER,
    Metadata_Id INTEGER,
    OverviewImage_Id INTEGER
);

CREATE TABLE TblLevels (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    OverlayId INTEGER,
    Description TEXT,
    SortIndex INTEGER NOT NULL,
    ProjectId INTEGER,
    HeaderText_Id INTEGER
);

CREATE TABLE TblOverlays (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Description TEXT,
    Title TEXT,
    ContentState INTEGER NOT NULL,
    OverlayImagesLink_Id INTEGER,
    OverlayImagesLinkTag_Id INTEGER
);

CREATE TABLE TblTours (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Description TEXT,
    ProjectId INTEGER,
    DetailText_Id INTEGER,
    HeaderText_Id INTEGER,
    ImageMapVideo_Id INTEGER,
    Level_Id INTEGER,
    OverviewImage_Id INTEGER,
    TblVideo360Container_Id INTEGER,
    TourIconPosition_Id INTEGER,
    ZoomRectangle_Id INTEGER
);

CREATE TABLE TblTourCategories (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TblTourId INTEGER,
    TblCategoryId INTEGER
);

CREATE TABLE TblJumpToTourActionSets (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Millisecond REAL NOT NULL,
    ZoomLevel REAL,
    TourId INTEGER
);

CREATE TABLE TblTourPois (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TblTourId INTEGER,
    TblPoiId INTEGER,
    PoiVisibilityRangeTour REAL NOT NULL
);

CREATE TABLE TblCoordinates (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Vector_Lat REAL NOT NULL,
    Vector_Lon REAL NOT NULL,
    TourId INTEGER
);

CREATE TABLE TblTourSyncPoints (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    TourId INTEGER,
    Altitude REAL NOT NULL,
    Latitude REAL NOT NULL,
    Longitude REAL NOT NULL,
    TimeId INTEGER NOT NULL
);

CREATE TABLE TblVideo360Container (
    Id INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE TblRectangles (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    LeftTop_Lat REAL NOT NULL,
    LeftTop_Lon REAL NOT NULL,
    RightBotton_Lat REAL NOT NULL,
    RightBotton_Lon REAL NOT NULL
);

CREATE TABLE TblContents (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Description TEXT,
    ContentType INTEGER NOT NULL,
    AutoPlay INTEGER NOT NULL,
    Audio_Id INTEGER,
    Content_Id INTEGER,
    Image_Id INTEGER,
    Video_Id INTEGER
);

CREATE TABLE TblVideos (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Link TEXT,
    VideoType INTEGER NOT NULL
);

CREATE TABLE TblFontFamilies (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    IsBuildInWebFont INTEGER NOT NULL,
    Bold_Id INTEGER,
    Regular_Id INTEGER
);

CREATE TABLE TblFontSingles (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    EotLink TEXT,
    WoffLink TEXT,
    TtfLink TEXT,
    EotName TEXT,
    WoffName TEXT,
    TtfName TEXT
);

CREATE TABLE TblLinks (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    SortIndex INTEGER NOT NULL,
    ProjectId INTEGER,
    Glyphicon TEXT,
    LinkType INTEGER NOT NULL,
    LinkBehavior INTEGER NOT NULL,
    Name TEXT,
    Image_Id INTEGER,
    Link_Id INTEGER,
    Title_Id INTEGER
);

CREATE TABLE TblPlayerStaticTexts (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    BrowserNotSupported_Id INTEGER,
    GlobalMenuAgbItem_Id INTEGER,
    GlobalMenuCancelItem_Id INTEGER,
    GlobalMenuFaqItem_Id INTEGER,
    GlobalMenuFeedbackItem_Id INTEGER,
    GlobalMenuLanguageItem_Id INTEGER,
    LabelBackgroundMusic_Id INTEGER,
    LabelCategories_Id INTEGER,
    LabelFeedbackEmail_Id INTEGER,
    LabelFeedbackMessage_Id INTEGER,
    LabelFeedbackName_Id INTEGER,
    LabelFeedbackSend_Id INTEGER,
    LabelFeedbackTitle_Id INTEGER,
    LabelLevel_Id INTEGER,
    LabelNo_Id INTEGER,
    LabelOff_Id INTEGER,
    LabelOn_Id INTEGER,
    LabelPois_Id INTEGER,
    LabelSwitchFullScreen_Id INTEGER,
    LabelTours_Id INTEGER,
    LabelVisibleInCard_Id INTEGER,
    LabelYes_Id INTEGER,
    LanguageText_Id INTEGER,
    LikeLinkQuickinfo_Id INTEGER,
    MapModeHybrid_Id INTEGER,
    MapModeMap_Id INTEGER,
    MapModeNoMap_Id INTEGER,
    MapModeStreet_Id INTEGER,
    MessageFeedbackSendFailed_Id INTEGER,
    MessageFeedbackSendSuccessful_Id INTEGER,
    ProjectTitle_Id INTEGER,
    SearchPlaceholderText_Id INTEGER,
    SmsShareText_Id INTEGER,
    SuccessCopyToClipboard_Id INTEGER,
    TooltipAltitudeChart_Id INTEGER,
    TooltipAudioMute_Id INTEGER,
    TooltipAudioUnmute_Id INTEGER,
    TooltipCategoryItemMenu_Id INTEGER,
    TooltipClipboard_Id INTEGER,
    TooltipClose_Id INTEGER,
    TooltipFacebook_Id INTEGER,
    TooltipGlobalMenu_Id INTEGER,
    TooltipGooglePlus_Id INTEGER,
    TooltipHome_Id INTEGER,
    TooltipLogo_Id INTEGER,
    TooltipMap_Id INTEGER,
    TooltipMapSettings_Id INTEGER,
    TooltipMinimizeMainElement_Id INTEGER,
    TooltipPoiItemMenu_Id INTEGER,
    TooltipPostcard_Id INTEGER,
    TooltipRemoveFilter_Id INTEGER,
    TooltipSearch_Id INTEGER,
    TooltipShare_Id INTEGER,
    TooltipSmsOrMms_Id INTEGER,
    TooltipTourItemMenu_Id INTEGER,
    TooltipTwitter_Id INTEGER,
    TooltipVideoFullscreen_Id INTEGER,
    TooltipVideoHamburgerMenu_Id INTEGER,
    TooltipVideoMinimize_Id INTEGER,
    TooltipVideoPause_Id INTEGER,
    TooltipVideoPlay_Id INTEGER,
    TooltipVideoPointsMenu_Id INTEGER,
    TooltipVideoSettings_Id INTEGER,
    ValErrorMailFormatWrong_Id INTEGER,
    ValErrorMailRequired_Id INTEGER,
    ValErrorMessageRequired_Id INTEGER,
    ValErrorNameRequired_Id INTEGER,
    ValErrorTitleRequired_Id INTEGER,
    VideoQualityAuto_Id INTEGER,
    VideoQualityHigh_Id INTEGER,
    VideoQualityLow_Id INTEGER,
    VideoQualityMedium_Id INTEGER
);

CREATE TABLE TblPostcards (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FailMessage_Id INTEGER,
    FromMailDisplayname_Id INTEGER,
    MessageDisplayname_Id INTEGER,
    PostcardImage_Id INTEGER,
    SendDisplayname_Id INTEGER,
    SuccessMessage_Id INTEGER,
    TitleDisplayname_Id INTEGER,
    ToMailDisplayname_Id INTEGER,
    ValFromMailRequired_Id INTEGER,
    ValMessageRequired_Id INTEGER,
    ValToMailRequired_Id INTEGER
);

CREATE TABLE TblProjectMasters (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT NOT NULL,
    Commissionnumber TEXT,
    VirtualDirectory TEXT
);

CREATE TABLE TblSettings (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Key TEXT NOT NULL,
    Value TEXT NOT NULL
);
