/*
 * Copies a project, or a single tour or poi, inside one database: rows are read and handed back to
 * an Entity Framework context as new entities, so that SaveChanges inserts each copied object as a
 * new row while the source rows are only read. CloneProject works in fixed sections: the project
 * row, its references, links, levels and categories, tours, and pois. Each section is saved before
 * the next one starts. The static maps from source ids to copied objects carry levels, categories
 * and tours from earlier sections to later ones, so tours must follow levels and categories, and
 * pois must follow tours. Texts get new rows through AddLang, while the font family, content
 * media, the postcard image and 360 video containers are looked up by id and shared with the
 * source. CloneProjectAlt does the same job by switching entity states, and CloneTour and ClonePoi
 * duplicate one item inside its own project.
 */
namespace Database.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Diagnostics;
    using System.Linq;

    using Biss.Log.Producer.Logging;

    using global::EntityFramework.BulkInsert.Extensions;

    /// <summary>
    /// Holds no instance state; the static maps below are the only state shared between the
    /// sections of a copy run, and CloneProject and CloneProjectAlt both refill them.
    /// </summary>
    public static class DbClone
    {
        #region Fields

        /// <summary>
        /// Maps a source category id to the category object that is inserted as its copy. The key
        /// stays the source id, while the object itself becomes the saved copy. Example:
        /// lstCategories[12] is the copy of source category 12, and tours and pois in later
        /// sections link to it.
        /// </summary>
        private static Dictionary<int, TblCategory> lstCategories;

        /// <summary>
        /// Maps a source level id to the level object inserted as its copy; tours and pois use it
        /// to point at the copied level instead of the source's.
        /// </summary>
        private static Dictionary<int, TblLevel> lstLevels;

        /// <summary>
        /// Maps a source tour id to the tour object inserted as its copy; the poi section uses it
        /// for jump actions and tour links.
        /// </summary>
        private static Dictionary<int, TblTour> lstTours;

        /// <summary>
        /// Maps a source poi id to the poi object inserted as its copy; it is filled during the poi
        /// section.
        /// </summary>
        private static Dictionary<int, TblPoi> lstPois;

        /// <summary>
        /// Set to a new empty list in CloneProjectAlt before its tour section.
        /// </summary>
        private static List<TblJumpToTourActionSet> lstJumpToTourActionSets;

        #endregion

        #region Methods

        /// <summary>
        /// Runs CloneProject with fixed source and master ids and a description ending in today's
        /// short date. Any exception stops in the debugger through Debugger.Break and is not
        /// rethrown, so the caller sees no error.
        /// </summary>
        public static void testCloneProject()
        {
            try
            {
                CloneProject(54, 42, "Test Clone Project V2 Finished - " + DateTime.Now.ToShortDateString());
            }
            catch (Exception)
            {
                Debugger.Break();
            }
            
        }

        /// <summary>
        /// Copies project sourceProjectId under master destinationMasterId, and replaces the
        /// description only when description is non-empty. Each section has its own try block that
        /// logs the full exception and throws a plain Exception carrying only a short message. Each
        /// section saves on its own, so rows stored by earlier sections stay in the database when a
        /// later section fails.
        /// </summary>
        public static void CloneProject(int sourceProjectId, int destinationMasterId, string description = null)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The maps are recreated at the start, so objects left from an earlier run never leak
            // into this copy. That includes a run that threw before the reset near the end.
            lstLevels = new Dictionary<int, TblLevel>();
            lstCategories = new Dictionary<int, TblCategory>();
            lstTours = new Dictionary<int, TblTour>();
            lstPois = new Dictionary<int, TblPoi>();
            Log.LogInfo(
                $"Starting Clone Project V2 with Source Project Id {sourceProjectId} and Destination Master Project Id {destinationMasterId} with description {description}");
            using (var db = new TalvevoDb())
            {
                // Read untracked, with the logo, browser icon, zoom rectangle and tag image
                // included. Adding this graph marks the project and its untracked included objects
                // as Added, so they are inserted as new rows. If no project has sourceProjectId,
                // current is null and the Add below throws, which ends in this section's wrapped
                // exception.
                var current = db.TblProjects.Include(x => x.LogoImage)
                    .Include(x => x.BrowserIconImage)
                    .Include(x => x.ZoomRectangle)
                    .Include(x => x.TagOgImage)
                    .AsNoTracking()
                    .FirstOrDefault(pro => pro.Id == sourceProjectId);

                #region Erzeugen der Instanz und Basisdaten

                try
                {
                    Log.LogInfo("Projek Instanz wird angelegt!");
                    
                    // After the Add, the copy is cut off from the source's font, music, welcome
                    // content, postcard, static texts, child lists, languages and links, so this
                    // first save inserts none of them. The sections below copy or share those
                    // parts.
                    db.TblProjects.Add(current);
                    // Remove Sub Values from Referenced source Object
                    current.FontFamily = null;
                    current.BackgroundMusic = null;
                    current.WellcomeContent = null;
                    current.PostCardSettings = null;
                    current.PlayerStaticsText = null;
                    current.Categories.Clear();
                    current.Levels.Clear();
                    current.Pois.Clear();
                    current.Tours.Clear();
                    current.TblLanguages.Clear();
                    current.Links.Clear();

                    if (!string.IsNullOrEmpty(description))
                    {
                        current.Description = description;
                    }
                    // Both the key and the navigation point at the destination master. The master
                    // is loaded tracked, so no new master row is created; if no master has that
                    // id, the navigation is null while the key still holds destinationMasterId.
                    current.ProjectMasterId = destinationMasterId;
                    current.ProjectMaster = db.TblProjectsMasters.FirstOrDefault(x => x.Id == destinationMasterId);
                    // First save: the copy gets its own project key here, and every later section
                    // links rows to current, so this has to come first.
                    db.SaveChanges();
                    Log.LogInfo($"Projekt Instanz erfolreich erzeugt!");
                }
                catch (Exception e)
                {
                    Log.LogError($"Projekt Instanz erzeugen fehlgeschlagen: {e}");
                    // Only this message reaches the caller; the details of e are written to the
                    // log on the line before.
                    throw new Exception("Projekt Instanz erzeugen fehlgeschlagen");
                }
                // Elapsed time is logged as its hours, minutes and seconds parts; a run of just
                // over three minutes prints as 0h 3min 5sec, for example.
                Log.LogInfo($"PerformanceWatch: Basis Projekt Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Refferenzen Erstellen

                try
                {
                    // The source is read a second time, untracked and with all text, audio and
                    // content navigations included. This graph is therefore a separate set of
                    // objects from current: objects taken from it and added to the context become
                    // new rows for the copy, and the source's rows stay as they are. First throws
                    // if the source project no longer exists.
                    var source = db.TblProjects
                        .Include(x => x.FontFamily)
                        .Include(x => x.FontFamily.Regular)
                        .Include(x => x.FontFamily.Bold)
                        .Include(x => x.BackgroundMusic)
                        .Include(x => x.BackgroundMusic.Mp3Link)
                        .Include(x => x.BackgroundMusic.Mp3Tag)
                        .Include(x => x.WellcomeContent)
                        .Include(x => x.WellcomeContent.Video)
                        .Include(x => x.WellcomeContent.Audio)
                        .Include(x => x.WellcomeContent.Image)
                        .Include(x => x.WellcomeContent.Content)
                        .Include(x => x.PostCardSettings)
                        .Include(x => x.PlayerStaticsText)
                        .Include(x => x.LogoImageLink)
                        .Include(x => x.TagOgTitle)
                        .Include(x => x.TagOgDescription)
                        .AsNoTracking()
                        .First(x => x.Id == sourceProjectId);

                    Log.LogInfo("Projekt Referenzen werden zugeordnet!");
                    
                    // The logo link text is added as a new language row, and setting TblProject
                    // makes the copy, not the source, its owner.
                    if (source.LogoImageLink != null)
                    {
                        db.TblLanguages.Add(source.LogoImageLink);
                        current.LogoImageLink = source.LogoImageLink;
                        current.LogoImageLink.TblProject = current;
                    }

                    if (source.FontFamily != null)
                    {
                        // The font family is not duplicated: the tracked row with the same id is
                        // looked up, so source and copy share one font family row.
                        current.FontFamily = db.TblFontFamilies.FirstOrDefault(x => x.Id == source.FontFamily.Id);
                    }

                    if (source.BackgroundMusic != null)
                    {
                        var dbBackgroundMusic = source.BackgroundMusic;
                        // The audio is added as a new row for the copy, so the source's audio
                        // keeps its texts while the copy's two language texts are inserted as new
                        // rows.
                        db.TblAudios.Add(dbBackgroundMusic);
                        // Each of the audio's two texts is inserted only if present and is given
                        // the new project as owner; without these Adds, a null text would make the
                        // background music step throw.
                        if (source.BackgroundMusic.Mp3Link != null)
                        {
                            dbBackgroundMusic.Mp3Link.TblProject = current;
                            db.TblLanguages.Add(dbBackgroundMusic.Mp3Link);
                        }
                        if (source.BackgroundMusic.Mp3Tag != null)
                        {
                            dbBackgroundMusic.Mp3Tag.TblProject = current;
                            db.TblLanguages.Add(dbBackgroundMusic.Mp3Tag);
                        }
                        current.BackgroundMusic = dbBackgroundMusic;
                    }
                    Log.LogInfo("Welcome Content wird kopiert!");
                    if (source.WellcomeContent != null)
                    {
                        // The welcome content becomes a new row built from the source's
                        // description, autoplay flag and content type. Audio, video and image are
                        // looked up tracked by id and shared with the source, and only the content
                        // text is inserted anew. Filling the navigations after the Add is fine,
                        // because EF reads them when SaveChanges runs.
                        var dbContent = new TblContent()
                        {
                            Description = source.WellcomeContent.Description,
                            AutoPlay = source.WellcomeContent.AutoPlay,
                            ContentType = source.WellcomeContent.ContentType
                        };
                        db.TblContents.Add(dbContent);
                        if (source.WellcomeContent.Audio != null)
                        {
                            dbContent.Audio = db.TblAudios.FirstOrDefault(x => x.Id == source.WellcomeContent.Audio.Id);
                        }
                        if (source.WellcomeContent.Video != null)
                        {
                            dbContent.Video = db.TblVideos.FirstOrDefault(x => x.Id == source.WellcomeContent.Video.Id);
                        }
                        if (source.WellcomeContent.Image != null)
                        {
                            dbContent.Image = db.TblImages.FirstOrDefault(x => x.Id == source.WellcomeContent.Image.Id);
                        }
                        if (source.WellcomeContent.Content != null)
                        {
                            var dbContentContent = source.WellcomeContent.Content;
                            dbContentContent.TblProject = current;
                            db.TblLanguages.Add(dbContentContent);
                            dbContent.Content = dbContentContent;
                        }
                        current.WellcomeContent = dbContent;

                    }
                    Log.LogInfo("Postkarte wird kopiert!");
                    if (source.PostCardSettings != null)
                    {
                        // The postcard is read again with its image and ten texts included, since
                        // the project read above carries only PostCardSettings itself. If that row
                        // is gone, FirstOrDefault returns null and the first access below throws,
                        // failing the section.
                        var refPostCard = db.TblPostcards.Include(x => x.PostcardImage)
                            .Include(x => x.FailMessage)
                            .Include(x => x.SuccessMessage)
                            .Include(x => x.SendDisplayname)
                            .Include(x => x.ValMessageRequired)
                            .Include(x => x.ValToMailRequired)
                            .Include(x => x.ValFromMailRequired)
                            .Include(x => x.TitleDisplayname)
                            .Include(x => x.MessageDisplayname)
                            .Include(x => x.ToMailDisplayname)
                            .Include(x => x.FromMailDisplayname)
                            .AsNoTracking()
                            .FirstOrDefault(x => x.Id == source.PostCardSettings.Id);

                        // A fresh postcard row is created. Each of its ten texts is taken from the
                        // untracked read, inserted as a new language row owned by the copy, and
                        // assigned to the new postcard. Every text must be present: adding a null
                        // text throws ArgumentNullException and the whole reference section fails.
                        var dbPostCard = new TblPostcard();
                        db.TblPostcards.Add(dbPostCard);

                        db.TblLanguages.Add(refPostCard.FailMessage);
                        refPostCard.FailMessage.TblProject = current;
                        dbPostCard.FailMessage = refPostCard.FailMessage;
                        db.TblLanguages.Add(refPostCard.SuccessMessage);
                        refPostCard.SuccessMessage.TblProject = current;
                        dbPostCard.SuccessMessage = refPostCard.SuccessMessage;
                        db.TblLanguages.Add(refPostCard.SendDisplayname);
                        refPostCard.SendDisplayname.TblProject = current;
                        dbPostCard.SendDisplayname = refPostCard.SendDisplayname;
                        db.TblLanguages.Add(refPostCard.ValMessageRequired);
                        refPostCard.ValMessageRequired.TblProject = current;
                        dbPostCard.ValMessageRequired = refPostCard.ValMessageRequired;
                        db.TblLanguages.Add(refPostCard.ValToMailRequired);
                        refPostCard.ValToMailRequired.TblProject = current;
                        dbPostCard.ValToMailRequired = refPostCard.ValToMailRequired;
                        db.TblLanguages.Add(refPostCard.ValFromMailRequired);
                        refPostCard.ValFromMailRequired.TblProject = current;
                        dbPostCard.ValFromMailRequired = refPostCard.ValFromMailRequired;
                        db.TblLanguages.Add(refPostCard.TitleDisplayname);
                        refPostCard.TitleDisplayname.TblProject = current;
                        dbPostCard.TitleDisplayname = refPostCard.TitleDisplayname;
                        db.TblLanguages.Add(refPostCard.MessageDisplayname);
                        refPostCard.MessageDisplayname.TblProject = current;
                        dbPostCard.MessageDisplayname = refPostCard.MessageDisplayname;
                        db.TblLanguages.Add(refPostCard.ToMailDisplayname);
                        refPostCard.ToMailDisplayname.TblProject = current;
                        dbPostCard.ToMailDisplayname = refPostCard.ToMailDisplayname;
                        db.TblLanguages.Add(refPostCard.FromMailDisplayname);
                        refPostCard.FromMailDisplayname.TblProject = current;
                        dbPostCard.FromMailDisplayname = refPostCard.FromMailDisplayname;
                        // The postcard image is shared with the source through a tracked lookup by
                        // id; if no image row has that id, the copy's image stays null.
                        if (refPostCard.PostcardImage != null)
                        {
                            dbPostCard.PostcardImage = db.TblImages.FirstOrDefault(x => x.Id == refPostCard.PostcardImage.Id);
                        }
                        current.PostCardSettings = dbPostCard;
                    }
                    Log.LogInfo("Statische Texte werden kopiert!");
                    if (source.PlayerStaticsText != null)
                    {
                        // Reading without Include gives the label text properties only if lazy
                        // loading is on; if refStaticText is null the next lines throw and the step
                        // fails.
                        var refStaticText = db.TblPlayerLabelTexts.AsNoTracking().FirstOrDefault(x => x.Id == source.PlayerStaticsText.Id);

                        // A new static text row gets each label through AddLang, which inserts the
                        // source label object as a new language row owned by the copy. Every label
                        // on refStaticText must be set, because AddLang hands it straight to
                        // DbSet.Add, which throws on null.
                        var dbStaticText = new TblPlayerStaticText();
                        db.TblPlayerLabelTexts.Add(dbStaticText);
                        // The second argument is the still empty property of the new row. AddLang
                        // ignores its value, so each of these lines just inserts the source label
                        // and assigns it.
                        dbStaticText.ProjectTitle = AddLang(db, refStaticText.ProjectTitle, dbStaticText.ProjectTitle, current);
                        dbStaticText.LabelCategories = AddLang(db, refStaticText.LabelCategories, dbStaticText.LabelCategories, current);
                        dbStaticText.LabelTours = AddLang(db, refStaticText.LabelTours, dbStaticText.LabelTours, current);
                        dbStaticText.LabelPois = AddLang(db, refStaticText.LabelPois, dbStaticText.LabelPois, current);
                        dbStaticText.LabelLevel = AddLang(db, refStaticText.LabelLevel, dbStaticText.LabelLevel, current);
                        dbStaticText.GlobalMenuLanguageItem = AddLang(db, refStaticText.GlobalMenuLanguageItem, dbStaticText.GlobalMenuLanguageItem, current);
                        dbStaticText.GlobalMenuFaqItem = AddLang(db, refStaticText.GlobalMenuFaqItem, dbStaticText.GlobalMenuFaqItem, current);
                        dbStaticText.GlobalMenuFeedbackItem = AddLang(db, refStaticText.GlobalMenuFeedbackItem, dbStaticText.GlobalMenuFeedbackItem, current);
                        dbStaticText.GlobalMenuCancelItem = AddLang(db, refStaticText.GlobalMenuCancelItem, dbStaticText.GlobalMenuCancelItem, current);
                        dbStaticText.GlobalMenuAgbItem = AddLang(db, refStaticText.GlobalMenuAgbItem, dbStaticText.GlobalMenuAgbItem, current);
                        dbStaticText.TooltipLogo = AddLang(db, refStaticText.TooltipLogo, dbStaticText.TooltipLogo, current);
                        dbStaticText.TooltipHome = AddLang(db, refStaticText.TooltipHome, dbStaticText.TooltipHome, current);
                        dbStaticText.TooltipAltitudeChart = AddLang(db, refStaticText.TooltipAltitudeChart, dbStaticText.TooltipAltitudeChart, current);
                        dbStaticText.TooltipMap = AddLang(db, refStaticText.TooltipMap, dbStaticText.TooltipMap, current);
                        dbStaticText.TooltipSearch = AddLang(db, refStaticText.TooltipSearch, dbStaticText.TooltipSearch, current);
                        dbStaticText.TooltipGlobalMenu = AddLang(db, refStaticText.TooltipGlobalMenu, dbStaticText.TooltipGlobalMenu, current);
                        dbStaticText.TooltipCategoryItemMenu = AddLang(db, refStaticText.TooltipCategoryItemMenu, dbStaticText.TooltipCategoryItemMenu, current);
                        dbStaticText.TooltipTourItemMenu = AddLang(db, refStaticText.TooltipTourItemMenu, dbStaticText.TooltipTourItemMenu, current);
                        dbStaticText.TooltipPoiItemMenu = AddLang(db, refStaticText.TooltipPoiItemMenu, dbStaticText.TooltipPoiItemMenu, current);
                        dbStaticText.TooltipVideoFullscreen = AddLang(db, refStaticText.TooltipVideoFullscreen, dbStaticText.TooltipVideoFullscreen, current);
                        dbStaticText.TooltipAudioMute = AddLang(db, refStaticText.TooltipAudioMute, dbStaticText.TooltipAudioMute, current);
                        dbStaticText.TooltipAudioUnmute = AddLang(db, refStaticText.TooltipAudioUnmute, dbStaticText.TooltipAudioUnmute, current);
                        dbStaticText.TooltipVideoHamburgerMenu = AddLang(db, refStaticText.TooltipVideoHamburgerMenu, dbStaticText.TooltipVideoHamburgerMenu, current);
                        dbStaticText.TooltipVideoPointsMenu = AddLang(db, refStaticText.TooltipVideoPointsMenu, dbStaticText.TooltipVideoPointsMenu, current);
                        dbStaticText.TooltipVideoMinimize = AddLang(db, refStaticText.TooltipVideoMinimize, dbStaticText.TooltipVideoMinimize, current);
                        dbStaticText.TooltipClose = AddLang(db, refStaticText.TooltipClose, dbStaticText.TooltipClose, current);
                        dbStaticText.TooltipVideoSettings = AddLang(db, refStaticText.TooltipVideoSettings, dbStaticText.TooltipVideoSettings, current);
                        dbStaticText.TooltipVideoPlay = AddLang(db, refStaticText.TooltipVideoPlay, dbStaticText.TooltipVideoPlay, current);
                        dbStaticText.TooltipVideoPause = AddLang(db, refStaticText.TooltipVideoPause, dbStaticText.TooltipVideoPause, current);
                        dbStaticText.TooltipPostcard = AddLang(db, refStaticText.TooltipPostcard, dbStaticText.TooltipPostcard, current);
                        dbStaticText.TooltipClipboard = AddLang(db, refStaticText.TooltipClipboard, dbStaticText.TooltipClipboard, current);
                        dbStaticText.TooltipGooglePlus = AddLang(db, refStaticText.TooltipGooglePlus, dbStaticText.TooltipGooglePlus, current);
                        dbStaticText.TooltipFacebook = AddLang(db, refStaticText.TooltipFacebook, dbStaticText.TooltipFacebook, current);
                        dbStaticText.TooltipTwitter = AddLang(db, refStaticText.TooltipTwitter, dbStaticText.TooltipTwitter, current);
                        dbStaticText.TooltipSmsOrMms = AddLang(db, refStaticText.TooltipSmsOrMms, dbStaticText.TooltipSmsOrMms, current);
                        dbStaticText.TooltipShare = AddLang(db, refStaticText.TooltipShare, dbStaticText.TooltipShare, current);
                        dbStaticText.TooltipMinimizeMainElement = AddLang(db, refStaticText.TooltipMinimizeMainElement, dbStaticText.TooltipMinimizeMainElement, current);
                        dbStaticText.TooltipMapSettings = AddLang(db, refStaticText.TooltipMapSettings, dbStaticText.TooltipMapSettings, current);
                        dbStaticText.MapModeMap = AddLang(db, refStaticText.MapModeMap, dbStaticText.MapModeMap, current);
                        dbStaticText.MapModeStreet = AddLang(db, refStaticText.MapModeStreet, dbStaticText.MapModeStreet, current);
                        dbStaticText.MapModeHybrid = AddLang(db, refStaticText.MapModeHybrid, dbStaticText.MapModeHybrid, current);
                        dbStaticText.MapModeNoMap = AddLang(db, refStaticText.MapModeNoMap, dbStaticText.MapModeNoMap, current);
                        dbStaticText.VideoQualityLow = AddLang(db, refStaticText.VideoQualityLow, dbStaticText.VideoQualityLow, current);
                        dbStaticText.VideoQualityMedium = AddLang(db, refStaticText.VideoQualityMedium, dbStaticText.VideoQualityMedium, current);
                        dbStaticText.VideoQualityHigh = AddLang(db, refStaticText.VideoQualityHigh, dbStaticText.VideoQualityHigh, current);
                        dbStaticText.VideoQualityAuto = AddLang(db, refStaticText.VideoQualityAuto, dbStaticText.VideoQualityAuto, current);
                        dbStaticText.SuccessCopyToClipboard = AddLang(db, refStaticText.SuccessCopyToClipboard, dbStaticText.SuccessCopyToClipboard, current);
                        dbStaticText.SmsShareText = AddLang(db, refStaticText.SmsShareText, dbStaticText.SmsShareText, current);
                        dbStaticText.LanguageText = AddLang(db, refStaticText.LanguageText, dbStaticText.LanguageText, current);
                        dbStaticText.LabelFeedbackName = AddLang(db, refStaticText.LabelFeedbackName, dbStaticText.LabelFeedbackName, current);
                        dbStaticText.LabelFeedbackEmail = AddLang(db, refStaticText.LabelFeedbackEmail, dbStaticText.LabelFeedbackEmail, current);
                        dbStaticText.LabelFeedbackTitle = AddLang(db, refStaticText.LabelFeedbackTitle, dbStaticText.LabelFeedbackTitle, current);
                        dbStaticText.LabelFeedbackMessage = AddLang(db, refStaticText.LabelFeedbackMessage, dbStaticText.LabelFeedbackMessage, current);
                        dbStaticText.LabelFeedbackSend = AddLang(db, refStaticText.LabelFeedbackSend, dbStaticText.LabelFeedbackSend, current);
                        dbStaticText.ValErrorNameRequired = AddLang(db, refStaticText.ValErrorNameRequired, dbStaticText.ValErrorNameRequired, current);
                        dbStaticText.ValErrorMailRequired = AddLang(db, refStaticText.ValErrorMailRequired, dbStaticText.ValErrorMailRequired, current);
                        dbStaticText.ValErrorMailFormatWrong = AddLang(db, refStaticText.ValErrorMailFormatWrong, dbStaticText.ValErrorMailFormatWrong, current);
                        dbStaticText.ValErrorTitleRequired = AddLang(db, refStaticText.ValErrorTitleRequired, dbStaticText.ValErrorTitleRequired, current);
                        dbStaticText.ValErrorMessageRequired = AddLang(db, refStaticText.ValErrorMessageRequired, dbStaticText.ValErrorMessageRequired, current);
                        dbStaticText.MessageFeedbackSendSuccessful = AddLang(db, refStaticText.MessageFeedbackSendSuccessful, dbStaticText.MessageFeedbackSendSuccessful, current);
                        dbStaticText.MessageFeedbackSendFailed = AddLang(db, refStaticText.MessageFeedbackSendFailed, dbStaticText.MessageFeedbackSendFailed, current);
                        dbStaticText.LabelVisibleInCard = AddLang(db, refStaticText.LabelVisibleInCard, dbStaticText.LabelVisibleInCard, current);
                        dbStaticText.TooltipRemoveFilter = AddLang(db, refStaticText.TooltipRemoveFilter, dbStaticText.TooltipRemoveFilter, current);
                        dbStaticText.SearchPlaceholderText = AddLang(db, refStaticText.SearchPlaceholderText, dbStaticText.SearchPlaceholderText, current);
                        dbStaticText.LabelBackgroundMusic = AddLang(db, refStaticText.LabelBackgroundMusic, dbStaticText.LabelBackgroundMusic, current);
                        dbStaticText.LabelOn = AddLang(db, refStaticText.LabelOn, dbStaticText.LabelOn, current);
                        dbStaticText.LabelOff = AddLang(db, refStaticText.LabelOff, dbStaticText.LabelOff, current);
                        dbStaticText.LabelSwitchFullScreen = AddLang(db, refStaticText.LabelSwitchFullScreen, dbStaticText.LabelSwitchFullScreen, current);
                        dbStaticText.LabelYes = AddLang(db, refStaticText.LabelYes, dbStaticText.LabelYes, current);
                        dbStaticText.LabelNo = AddLang(db, refStaticText.LabelNo, dbStaticText.LabelNo, current);
                        dbStaticText.BrowserNotSupported = AddLang(db, refStaticText.BrowserNotSupported, dbStaticText.BrowserNotSupported, current);
                        dbStaticText.LikeLinkQuickinfo = AddLang(db, refStaticText.LikeLinkQuickinfo, dbStaticText.LikeLinkQuickinfo, current);

                        // The new static text row is linked to the copy once every label is set;
                        // the SaveChanges at the end of this section stores it together with the
                        // labels.
                        current.PlayerStaticsText = dbStaticText;
                    }
                    // Handling TagOgTitle
                    if (source.TagOgTitle != null)
                    {
                        // TagOgTitle and TagOgDescription are handled like the logo link text:
                        // each becomes a new language row owned by the copy.
                        db.TblLanguages.Add(source.TagOgTitle);
                        current.TagOgTitle = source.TagOgTitle;
                        current.TagOgTitle.TblProject = current;
                    }
                    // Handling TagOgDescription
                    if (source.TagOgDescription != null)
                    {
                        db.TblLanguages.Add(source.TagOgDescription);
                        current.TagOgDescription = source.TagOgDescription;
                        current.TagOgDescription.TblProject = current;
                    }
                    // One save covers the whole section, so its references are stored together.
                    // The project row from the first section is already saved and stays if this
                    // save fails.
                    db.SaveChanges();
                    Log.LogInfo("Projekt Referenzen erfolgreich kopiert!");
                }
                catch (Exception e)
                {
                    Log.LogError($"Projekt Referenzen konnten nicht zugeordnet werden: {e}");
                    throw new Exception("Projekt Referenzen konnten nicht zugeordnet werden");

                }
                Log.LogInfo($"PerformanceWatch: Erweiterte Projekt Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Links kopieren
                try
                {
                    Log.LogInfo("Links werden kopiert!");

                    // Links of the source are read untracked with image and texts, and each one is
                    // added as a new link row owned by the copy.
                    var links = db.TblLinks.Include(x => x.Image)
                        .Include(x => x.Title)
                        .Include(x => x.Link)
                        .AsNoTracking()
                        .Where(c => c.ProjectId == sourceProjectId);

                    // Any() runs its own query before ToList runs the real one. With no links the
                    // loop is skipped, and SaveChanges below simply stores nothing new.
                    if (links.Any())
                    {
                        foreach (var i in links.ToList())
                        {
                            // Add marks the link and the untracked objects reachable from it as
                            // Added, so its included texts already count as new rows. AddLang then
                            // only sets their project to current and returns the same object.
                            db.TblLinks.Add(i);
                            i.TblProject = current;
                            if (i.Title != null)
                            {
                                i.Title = AddLang(db, i.Title, i.Title, current);
                            }
                            if (i.Link != null)
                            {
                                i.Link = AddLang(db, i.Link, i.Link, current);
                            }
                        }
                    }
                    db.SaveChanges();
                    Log.LogInfo("Links erfolgreich gespeichert!");
                }
                catch (Exception e)
                {
                    Log.LogError($"Links konnten nicht erfolgreich anglegt werden: {e}");
                    throw new Exception("Links konnten nicht erfolgreich anglegt werden");
                }
                Log.LogInfo($"PerformanceWatch: Links Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Level und Categories kopieren
                try
                {
                    Log.LogInfo("Levels werden kopiert!");

                    // Only the header text is included. Each untracked level is inserted as a new
                    // row for the copy; its source id is read first because, after SaveChanges,
                    // the same object carries the copy's key.
                    var levels = db.TblLevel
                        .Include(x => x.HeaderText)
                        .AsNoTracking()
                        .Where(c => c.ProjectId == sourceProjectId);

                    if (levels.Any())
                    {
                        foreach (var i in levels.ToList())
                        {
                            var oldLevelId = i.Id;
                            // Example: a source level with Id 7 is stored as lstLevels[7], and
                            // tours and pois whose Level.Id is 7 are later pointed at this object,
                            // which by then is the saved copy.
                            lstLevels.Add(oldLevelId, i);
                            db.TblLevel.Add(i);

                            i.TblProject = current;
                            if (i.HeaderText != null)
                            {
                                i.HeaderText = AddLang(db, i.HeaderText, i.HeaderText, current);
                            }

                            // Overlay is not in the Include list, so this branch runs only when
                            // the navigation was filled some other way, and Attach then puts that
                            // overlay into the context.
                            if (i.Overlay != null)
                            {
                                db.TblOverlays.Attach(i.Overlay);
                            }
                        }
                    }
                    Log.LogInfo("Kategorien werden kopiert!");
                    // Categories are read untracked with image and both texts, and are copied the
                    // same way as levels: each is inserted as a new row and registered under its
                    // source id.
                    var categories = db.TblCategories.Include(x => x.Image)
                        .Include(x => x.DetailText)
                        .Include(x => x.HeaderText)
                        .AsNoTracking()
                        .Where(c => c.ProjectId == sourceProjectId);

                    if (categories.Any())
                    {
                        foreach (var i in categories.ToList())
                        {
                            var oldCategoryId = i.Id;
                            // Tours and pois in later sections look their categories up here; a
                            // category missing from this map is skipped with a warning.
                            lstCategories.Add(oldCategoryId, i);

                            db.TblCategories.Add(i);

                            i.TblProject = current;

                            if (i.HeaderText != null)
                            {
                                i.HeaderText = AddLang(db, i.HeaderText, i.HeaderText, current);
                            }

                            if (i.DetailText != null)
                            {
                                i.DetailText = AddLang(db, i.DetailText, i.DetailText, current);
                            }
                        }
                    }
                    // Levels and categories are saved together, which gives them their new keys
                    // before tours and pois refer to them.
                    db.SaveChanges();
                    Log.LogInfo("Levels und Kategorien erfolgreich gespeichert!");
                }
                catch (Exception e)
                {
                    Log.LogError($"Levels und Kategorien konnten nicht erfolgreich anglegt werden: {e}");
                    throw new Exception("Levels und Kategorien konnten nicht erfolgreich anglegt werden");
                }
                Log.LogInfo($"PerformanceWatch: Levels und Kategorien Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Touren Kopieren
                try
                {
                    Log.LogInfo("Touren Kopie gestartet ...");

                    // Tours are read untracked with images, video, zoom rectangle and texts. Each
                    // tour is copied and saved on its own, because its points are bulk-inserted
                    // with the copy's new Id, which exists only after a save.
                    var tours = db.TblTours.Include(x => x.OverviewImage)
                        .Include(x => x.ImageMapVideo)
                        .Include(x => x.ZoomRectangle)
                        .Include(x => x.HeaderText)
                        .Include(x => x.DetailText)
                        .AsNoTracking()
                        .Where(c => c.ProjectId == sourceProjectId);

                    if (tours.Any())
                    {
                        foreach (var tour in tours.ToList())
                        {
                            Log.LogInfo($"Tour {tour.Description}: Kopiervorgang gestartet...");
                            #region Tour Basisdaten kopieren

                            // The source id is kept before the object turns into the copy. It
                            // serves as the map key and is used to read the source's icon, sync
                            // points, categories and points after the first save.
                            var oldTourId = tour.Id;
                            tour.TblProject = current;
                            if (tour.HeaderText != null)
                            {
                                tour.HeaderText = AddLang(db, tour.HeaderText, tour.HeaderText, current);
                            }
                            if (tour.DetailText != null)
                            {
                                tour.DetailText = AddLang(db, tour.DetailText, tour.DetailText, current);
                            }
                            // A new rectangle with the same corners is inserted, so the copy does
                            // not share the source's zoom rectangle row.
                            if (tour.ZoomRectangle != null)
                            {
                                var rec = new TblRectangle
                                {
                                    LeftTop = tour.ZoomRectangle.LeftTop,
                                    RightBotton = tour.ZoomRectangle.RightBotton
                                };
                                db.TblRectangle.Add(rec);
                                tour.ZoomRectangle = rec;
                            }

                            // The level is swapped for the copied level from lstLevels. If its id
                            // is not in the map, only a warning is logged and the navigation keeps
                            // the object read with the tour.
                            if (tour.Level != null)
                            {
                                if (lstLevels.ContainsKey(tour.Level.Id))
                                {
                                    tour.Level = lstLevels[tour.Level.Id];
                                }
                                else
                                {
                                    Log.LogWarning($"Tour {tour.Description}: Level konnte nicht zugewiesen werden, da nicht in der Liste enthalten");
                                }
                            }
                            else
                            {
                                tour.Level = null;
                            }
                            if (tour.TblVideo360Container != null)
                            {
                                // The 360 video container is shared: a tracked lookup by id
                                // replaces the untracked object, so no container row is inserted.
                                // An id with no matching row leaves the navigation null.
                                var vid360 = db.TblVideo360Containers.FirstOrDefault(x => x.Id == tour.TblVideo360Container.Id);
                                tour.TblVideo360Container = vid360;
                            }

                            // The icon is cleared here and copied after the first save, from a
                            // fresh read of the source tour.
                            tour.TourIconPosition = null;

                            // Empty lists replace the child collections, so nothing the source
                            // tour carried is inserted with it. Sync points, categories and points
                            // are rebuilt from the source below.
                            tour.TblCategories = new List<TblTourCategory>();
                            tour.TblPois = new List<TblTourPoi>();
                            tour.TblTourPoints = new List<TblCoordinates>();
                            tour.TblJumpToTourActionSet = new List<TblJumpToTourActionSet>();
                            tour.TblTourSyncPoints = new List<TblTourSyncPoints>();

                            // Registered under the source id so that pois can later map a tour
                            // reference to this copy; the key stays the old id even though the
                            // object's Id changes on save.
                            lstTours.Add(oldTourId, tour);
                            db.TblTours.Add(tour);

                            // Zwischenspeicherung
                            db.SaveChanges();
                            Log.LogInfo($"Tour {tour.Description}: Zwischenspeicherung erfolgreich...");

                            // The source tour is read again by its old id, untracked, because the
                            // object in hand now describes the copy. Only TourIconPosition is
                            // included, so the TblTourSyncPoints and TblCategories used below hold
                            // data only if lazy loading fills them.
                            var readRef = db.TblTours
                                .Include(x => x.TourIconPosition)
                                .AsNoTracking()
                                .First(x => x.Id == oldTourId);
                            #endregion

                            #region Tourenicon kopieren

                            var tourIcon = readRef.TourIconPosition;
                            if (tourIcon != null)
                            {
                                // The icon from this untracked read is inserted as a new
                                // coordinates row and linked both ways to the copy, so the copy
                                // gets its own icon.
                                db.TblCoordinates.Add(tourIcon);
                                tourIcon.TblTour = tour;
                                tour.TourIconPosition = tourIcon;
                            }
                            #endregion

                            #region SyncPoints
                            if (readRef.TblTourSyncPoints.Any())
                            {
                                foreach (var syncPoint in readRef.TblTourSyncPoints.ToList())
                                {
                                    // Each sync point is copied field by field into a new row
                                    // belonging to the copy; the source's sync point rows are only
                                    // read.
                                    var syncPointCopy = new TblTourSyncPoints()
                                    {
                                        Altitude = syncPoint.Altitude,
                                        Latitude = syncPoint.Latitude,
                                        Longitude = syncPoint.Longitude,
                                        TimeId = syncPoint.TimeId,
                                        TblTour = tour
                                    };
                                    db.TblTourSyncPoints.Add(syncPointCopy);
                                    syncPointCopy.TblTour = tour;
                                    tour.TblTourSyncPoints.Add(syncPointCopy);
                                }
                            }
                            #endregion

                            #region Kategorien Kopieren
                            var readCategories = readRef.TblCategories.ToList();
                            if (readCategories.Any())
                            {
                                foreach (var tourcat in readCategories)
                                {
                                    if (tourcat.TblCategory != null)
                                    {
                                        // A category missing from the map is skipped with a
                                        // warning and does not fail the tour.
                                        if (!lstCategories.ContainsKey(tourcat.TblCategory.Id))
                                        {
                                            Log.LogWarning($"Tour {tour.Description}: Kategorie konnte nicht zugewiesen werden, da nicht in der Liste enthalten");
                                            continue;
                                        }
                                        // The new link row joins the copied category with the
                                        // copied tour; the save at the end of this tour stores it.
                                        var tourCategory = new TblTourCategory()
                                        {
                                            TblCategory = lstCategories[tourcat.TblCategory.Id],
                                            TblTour = tour
                                        };
                                        db.TblTourCategories.Add(tourCategory);
                                    }
                                }
                            }
                            #endregion

                            #region Durchzusetzende Touren Punkte Kopieren

                            Log.LogInfo($"Tour {tour.Description}: Tourpunkte werden für Bulkinsert vorbereitet...");
                            // The source points are loaded with ToList first and projected into
                            // new TblCoordinates only afterwards, because LINQ to Entities cannot
                            // build mapped entities inside a query. TourId takes the copy's key
                            // from the save above; for example, points of source tour 5 whose copy
                            // got Id 90 are inserted with TourId 90.
                            var tourPoints = db.TblCoordinates.AsNoTracking().Where(point => point.TblTour.Id == oldTourId).ToList().Select(s => new TblCoordinates
                            {
                                Vector = s.Vector,
                                TourId = tour.Id
                            }).ToList();
                            // BulkInsert writes the whole list in one batch outside the change
                            // tracker, so these rows do not show up in the copy's TblTourPoints
                            // collection in this context.
                            db.BulkInsert(tourPoints);
                            #endregion

                            #region Datensatz Speichern
                            // Stores this tour's icon, sync points and category links. A failure
                            // here ends the whole tour section, while tours finished earlier stay
                            // stored.
                            db.SaveChanges();
                            Log.LogInfo($"Tour {tour.Description}: erfolgreich kopiert!");
                            #endregion
                        }
                    }

                }
                catch (Exception e)
                {
                    Log.LogError($"Kopiervorgang der Touren war nicht erfolgreich : {e}");
                    throw new Exception("Kopiervorgang der Touren war nicht erfolgreich");
                }
                Log.LogInfo($"PerformanceWatch: Touren Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Pois Kopieren
                try
                {
                    Log.LogInfo("Pois werden kopiert...");

                    // Pois are read untracked with images, video, texts, metadata with its media
                    // and text, and the jump action. Each poi is copied and saved on its own, like
                    // tours.
                    var pois = db.TblPois
                        .Include(x => x.OverviewImage)
                        .Include(x => x.ImageMapVideo)
                        .Include(x => x.HeaderText)
                        .Include(x => x.DetailText)
                        .Include(x => x.Metadata)
                        .Include(x => x.Metadata.Video)
                        .Include(x => x.Metadata.Audio)
                        .Include(x => x.Metadata.Image)
                        .Include(x => x.Metadata.Content)
                        .Include(x => x.TblJumpToTourActionSet)
                        .AsNoTracking()
                        .Where(c => c.ProjectId == sourceProjectId);

                    if (pois.Any())
                    {
                        foreach (var poi in pois.ToList())
                        {
                            // The source id is kept as the map key and for the re-read after the
                            // first save.
                            var oldPoiId = poi.Id;
                            // The untracked source poi is itself inserted as the copy.
                            poi.TblProject = current;

                            if (poi.HeaderText != null)
                            {
                                poi.HeaderText = AddLang(db, poi.HeaderText, poi.HeaderText, current);
                            }

                            if (poi.DetailText != null)
                            {
                                poi.DetailText = AddLang(db, poi.DetailText, poi.DetailText, current);
                            }

                            // The level is swapped for the copied level from lstLevels. If its id
                            // is not in the map, only a warning is logged and the object read with
                            // the poi stays.
                            if (poi.Level != null)
                            {
                                if (!lstLevels.ContainsKey(poi.Level.Id))
                                {
                                    Log.LogWarning($"Poi {poi.Description}: Level konnte nicht zugewiesen werden, da nicht in der Liste enthalten");
                                }
                                else
                                {
                                    poi.Level = lstLevels[poi.Level.Id];
                                }
                            }
                            else
                            {
                                poi.Level = null;
                            }

                            // Metadata becomes a new content row with the source's description,
                            // autoplay flag and content type. Audio, video and image are shared
                            // through tracked lookups by id, and the content text gets a new
                            // language row through AddLang.
                            if (poi.Metadata != null)
                            {
                                var mData = new TblContent()
                                {
                                    Description = poi.Metadata.Description,
                                    AutoPlay = poi.Metadata.AutoPlay,
                                    ContentType = poi.Metadata.ContentType
                                };
                                db.TblContents.Add(mData);
                                if (poi.Metadata.Audio != null)
                                {
                                    mData.Audio = db.TblAudios.FirstOrDefault(x => x.Id == poi.Metadata.Audio.Id);
                                }
                                if (poi.Metadata.Video != null)
                                {
                                    mData.Video = db.TblVideos.FirstOrDefault(x => x.Id == poi.Metadata.Video.Id);
                                }
                                if (poi.Metadata.Image != null)
                                {
                                    mData.Image = db.TblImages.FirstOrDefault(x => x.Id == poi.Metadata.Image.Id);
                                }

                                if (poi.Metadata.Content != null)
                                {
                                    // mData.Content is still null here; AddLang returns the source
                                    // text object itself, now added as a new row for the copy.
                                    mData.Content = AddLang(db, poi.Metadata.Content, mData.Content, current);
                                }
                                poi.Metadata = mData;
                            }

                            // A jump action that names a tour is rebuilt as a new row pointing at
                            // the copied tour from lstTours, with the same millisecond and zoom
                            // level. If that tour is missing from the map, only a warning is
                            // logged and the action stays as read.
                            if (poi.TblJumpToTourActionSet?.TblTour != null)
                            {
                                if (!lstTours.ContainsKey(poi.TblJumpToTourActionSet.TblTour.Id))
                                {
                                    Log.LogWarning($"Poi {poi.Description}: Jump To Tour ACtion konnte nicht zugewiesen werden, da Tour nicht in der Liste enthalten");
                                }
                                else
                                {
                                    var tourJump = new TblJumpToTourActionSet
                                    {
                                        Millisecond = poi.TblJumpToTourActionSet.Millisecond,
                                        ZoomLevel = poi.TblJumpToTourActionSet.ZoomLevel,
                                        TblTour = lstTours[poi.TblJumpToTourActionSet.TblTour.Id]
                                    };
                                    db.TblJumpToTourActionSet.Add(tourJump);
                                    poi.TblJumpToTourActionSet = tourJump;
                                }
                            }

                            // Empty lists keep the source's tour and category links out of this
                            // insert; the links are rebuilt from the re-read below.
                            poi.TblTours = new List<TblTourPoi>();
                            poi.TblCategories = new List<TblPoiCategory>();

                            db.TblPois.Add(poi);
                            lstPois.Add(oldPoiId, poi);

                            // Zwischenspeicherung
                            db.SaveChanges();
                            Log.LogInfo($"Poi {poi.Description}: Zwischenspeicherung erfolgreich");
                            // Re-read of the source poi by its old id, untracked and without
                            // Include; the TblCategories and TblTours used below hold data only if
                            // lazy loading fills them.
                            var readPoi = db.TblPois
                                .Where(c => c.Id == oldPoiId)
                                .AsNoTracking()
                                .First();

                            #region Kateogiren kopieren
                            // Each source category link becomes a new TblPoiCategory between the
                            // copied category and the copied poi. A category missing from the map
                            // is skipped with a warning.
                            if (readPoi.TblCategories.Any())
                            {
                                foreach (var poicat in readPoi.TblCategories.ToList())
                                {
                                    if (poicat.TblCategory != null)
                                    {
                                        if (!lstCategories.ContainsKey(poicat.TblCategory.Id))
                                        {
                                            Log.LogWarning($"Poi {poi.Description}: Kategorie konnte nicht zugewiesen werden, da nicht in der Liste enthalten");
                                            continue;
                                        }
                                        var poiCategory = new TblPoiCategory
                                        {
                                            TblCategory = lstCategories[poicat.TblCategory.Id],
                                            TblPoi = poi
                                        };
                                        db.TblPoiCategories.Add(poiCategory);
                                        poi.TblCategories.Add(poiCategory);
                                    }
                                }
                            }
                            #endregion

                            #region TourPois Copieren
                            // Each tour link of the source becomes a new TblTourPoi between the
                            // copied tour and the copied poi, with the same visibility range.
                            // Tours missing from the map are skipped with a warning.
                            if (readPoi.TblTours.Any())
                            {
                                foreach (var ttp in readPoi.TblTours)
                                {
                                    if (ttp.TblTour != null)
                                    {
                                        if (!lstTours.ContainsKey(ttp.TblTour.Id))
                                        {
                                            Log.LogWarning($"Poi {poi.Description}: TourPoi konnte nicht zugewiesen werden, da Tour nicht in der Liste enthalten");
                                            continue;
                                        }
                                        var tourPoi = new TblTourPoi
                                        {
                                            TblTour = lstTours[ttp.TblTour.Id],
                                            TblPoi = poi,
                                            PoiVisibilityRangeTour = ttp.PoiVisibilityRangeTour,
                                        };
                                        db.TblTourPois.Add(tourPoi);
                                        poi.TblTours.Add(tourPoi);
                                    }
                                }
                            }
                            #endregion

                            #region Datensatz Speichern
                            // Stores this poi's category and tour links; pois saved earlier stay
                            // stored if this save fails.
                            db.SaveChanges();
                            Log.LogInfo($"Poi {poi.Description}: erfolgreich kopiert!");
                            #endregion
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.LogError($"Kopiervorgang der Pois war nicht erfolgreich : {e}");
                    throw new Exception("Kopiervorgang der Pois war nicht erfolgreich");
                }
                Log.LogInfo($"PerformanceWatch: Poi Kopie fertig; aktuelle Zeit verbraucht: {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
                #endregion

                #region Listen zurücksetzen
                try
                {
                    // The maps are emptied so the static fields do not keep the copied objects
                    // after the context is disposed. A run that threw earlier never reaches this
                    // point, and its maps are cleared at the next start instead.
                    lstLevels = new Dictionary<int, TblLevel>();
                    lstCategories = new Dictionary<int, TblCategory>();
                    lstTours = new Dictionary<int, TblTour>();
                    lstPois = new Dictionary<int, TblPoi>();
                }
                catch (Exception)
                {

                }
                #endregion

                Log.LogInfo("Kopiervorgang erfolgreich beendet...");
                sw.Stop();
                Log.LogInfo($"PerformanceWatch: Kopiervorgang erfolgreich beendet innerhalb {sw.Elapsed.Hours}h {sw.Elapsed.Minutes}min {sw.Elapsed.Seconds}sec ");
            }
        }

        /// <summary>
        /// Adds source to the context as a new language row and makes project its owner. The target
        /// parameter is only overwritten locally, so the result is always the source object and the
        /// value passed as target has no effect. A null source makes DbSet.Add throw
        /// ArgumentNullException. A source that is already Added stays Added, so then only its
        /// project is set.
        /// </summary>
        private static TblLanguage AddLang(TalvevoDb db, TblLanguage source, TblLanguage target, TblProject project)
        {
            db.TblLanguages.Add(source);
            source.TblProject = project;
            target = source;

            return target;
        }

        /// <summary>
        /// Copies a project by setting rows to the Added state, so SaveChanges inserts them as new
        /// rows and the source rows are only read. Levels, categories and tours are looked up in
        /// the maps with the indexer, so a missing key throws KeyNotFoundException. The master id
        /// and description are set only at the end.
        /// </summary>
        public static void CloneProjectAlt(int sourceProjectId, int destinationMasterId, string description = null)
        {
            using (var db = new TalvevoDb())
            {
                // The project is read untracked with static texts, postcard and zoom rectangle. If
                // no project has sourceProjectId, proj is null and Entry throws below.
                var proj = db.TblProjects.Include("PlayerStaticsText")
                    .Include("PostCardSettings")
                    .Include("ZoomRectangle")
                    .AsNoTracking()
                    .FirstOrDefault(pro => pro.Id == sourceProjectId);

                // The project and its three included objects are marked Added, so the copy gets
                // new rows for them instead of sharing the source's.
                db.Entry(proj).State = EntityState.Added;

                if (proj.PlayerStaticsText != null)
                {
                    db.Entry(proj.PlayerStaticsText).State = EntityState.Added;
                }

                if (proj.PostCardSettings != null)
                {
                    db.Entry(proj.PostCardSettings).State = EntityState.Added;
                }

                if (proj.ZoomRectangle != null)
                {
                    db.Entry(proj.ZoomRectangle).State = EntityState.Added;
                }

                #region Level und Categories kopieren

                // This query is tracked. Switching each loaded level to Added makes SaveChanges
                // insert it as a new row; the original rows stay in the database because nothing
                // deletes them.
                var levels = db.TblLevel.Include("Overlay")
                    .Include("Headertext")
                    .Where(c => c.ProjectId == sourceProjectId);

                lstLevels = new Dictionary<int, TblLevel>();

                if (levels.Any())
                {
                    foreach (var i in levels)
                    {
                        var oldLevelId = i.Id;

                        db.Entry(i).State = EntityState.Added;

                        if (i.Overlay != null)
                        {
                            db.Entry(i.Overlay).State = EntityState.Added;
                        }

                        proj.Levels.Add(i);

                        // Every level must have a header text, since Entry(null) throws. The
                        // header text becomes a new row owned by the new project.
                        db.Entry(i.HeaderText).State = EntityState.Added;

                        i.HeaderText.TblProject = proj;

                        lstLevels.Add(oldLevelId, i);
                    }
                }

                // Categories are tracked and copied like levels. Both detail and header text must
                // be present, because each is passed to Entry.
                var categories = db.TblCategories.Include("DetailText")
                    .Include("HeaderText")
                    .Where(c => c.ProjectId == sourceProjectId);

                lstCategories = new Dictionary<int, TblCategory>();

                if (categories.Any())
                {
                    foreach (var i in categories)
                    {
                        var oldCategoryId = i.Id;

                        db.Entry(i).State = EntityState.Added;

                        proj.Categories.Add(i);

                        db.Entry(i.DetailText).State = EntityState.Added;

                        i.DetailText.TblProject = proj;

                        db.Entry(i.HeaderText).State = EntityState.Added;

                        i.HeaderText.TblProject = proj;

                        lstCategories.Add(oldCategoryId, i);
                    }
                }

                // Saves levels and categories, giving them their new keys before tours point at
                // them.
                db.SaveChanges();

                #endregion

                #region Touren Kopieren

                // Tours are loaded tracked with texts, level and sync points; each one is switched
                // to Added and saved inside the loop.
                var tours = db.TblTours.Include("ZoomRectangle")
                    .Include("DetailText")
                    .Include("HeaderText")
                    .Include("Level")
                    .Include("TblTourSyncPoints")
                    .Where(c => c.ProjectId == sourceProjectId);

                lstTours = new Dictionary<int, TblTour>();

                lstJumpToTourActionSets = new List<TblJumpToTourActionSet>();

                if (tours.Any())
                {
                    foreach (var tour in tours.ToList())
                    {
                        var oldTourId = tour.Id;

                        lstTours.Add(oldTourId, tour);

                        db.Entry(tour).State = EntityState.Added;
                        proj.Tours.Add(tour);

                        // Detail and header texts are read again untracked and added as new rows
                        // owned by the copy, replacing the tracked source texts on the tour. First
                        // throws if the tour has no such text.
                        var detailText = db.TblLanguages.AsNoTracking().First(dt => dt.Id == tour.DetailText.Id);
                        detailText.TblProject = proj;
                        db.TblLanguages.Add(detailText);
                        tour.DetailText = detailText;

                        var headerText = db.TblLanguages.AsNoTracking().First(dt => dt.Id == tour.HeaderText.Id);
                        headerText.TblProject = proj;
                        db.TblLanguages.Add(headerText);
                        tour.HeaderText = headerText;

                        // The zoom rectangle is read untracked and added, so the copy gets its own
                        // rectangle row.
                        if (tour.ZoomRectangle != null)
                        {
                            var zoomRectangle = db.TblRectangle.AsNoTracking().First(zr => zr.Id == tour.ZoomRectangle.Id);
                            db.TblRectangle.Add(zoomRectangle);
                            tour.ZoomRectangle = zoomRectangle;
                        }

                        // Sync points loaded with the tour are switched to Added, so each one
                        // becomes a new row linked to the copy.
                        if (tour.TblTourSyncPoints.Any())
                        {
                            foreach (var syncPoint in tour.TblTourSyncPoints)
                            {
                                db.Entry(syncPoint).State = EntityState.Added;
                                syncPoint.TblTour = tour;
                            }
                        }

                        // The level is swapped for the copied level. The indexer throws
                        // KeyNotFoundException if the tour's level is not in the map; the check
                        // only skips the swap when the map is empty or the tour has no level.
                        if (lstLevels != null && lstLevels.Count > 0 && tour.Level != null)
                        {
                            tour.Level = lstLevels[tour.Level.Id];
                        }

                        // A failing save stops in the debugger and is then rethrown, so the caller
                        // still gets the exception.
                        try
                        {
                            db.SaveChanges();
                        }
                        catch (Exception)
                        {
                            Debugger.Break();
                            throw;
                        }

                        // The tracked query by the old id returns the source tour. Its icon is
                        // then read untracked and inserted as a new coordinates row for the copy.
                        var tourIcon = db.TblTours.Include("TourIconPosition")
                            .First(t => t.Id == oldTourId)
                            .TourIconPosition;
                        if (tourIcon != null)
                        {
                            var iconCopy = db.TblCoordinates.AsNoTracking().First(tc => tc.Id == tourIcon.Id);
                            db.TblCoordinates.Add(iconCopy);
                            iconCopy.TblTour = tour;
                            tour.TourIconPosition = iconCopy;
                        }

                        // Source category links are mapped to the copied categories. TblCategoryId
                        // is cast to int, so a link with no category id throws
                        // InvalidOperationException, and a category missing from the map throws
                        // KeyNotFoundException.
                        var tourCategories = db.TblTourCategories.Where(x => x.TblTour.Id == oldTourId);
                        foreach (var tourCat in tourCategories)
                        {
                            var tourCategory = new TblTourCategory
                            {
                                TblCategory = lstCategories[(int)tourCat.TblCategoryId],
                                TblTour = tour
                            };
                            db.TblTourCategories.Add(tourCategory);
                        }

                        // Points are loaded first and then projected into new rows with the copy's
                        // Id, then bulk-inserted outside change tracking, as in CloneProject.
                        var tourPoints = db.TblCoordinates.Where(point => point.TblTour.Id == oldTourId).ToList().Select(s => new TblCoordinates
                        {
                            Vector = s.Vector,
                            TourId = tour.Id
                        }).ToList();
                        db.BulkInsert(tourPoints);
                        db.SaveChanges();
                    }
                }

                // One more save after the loop; each tour was already saved inside it.
                db.SaveChanges();

                #endregion

                #region Pois Kopieren

                // Pois are loaded tracked with texts, level and jump action, then switched to
                // Added and saved one by one.
                var pois = db.TblPois.Include("DetailText")
                    .Include("Level")
                    .Include("HeaderText")
                    .Include("TblJumpToTourActionSet")
                    .Where(c => c.ProjectId == sourceProjectId);

                lstPois = new Dictionary<int, TblPoi>();

                if (pois.Any())
                {
                    foreach (var poi in pois.ToList())
                    {
                        var oldPoiId = poi.Id;
                        lstPois.Add(oldPoiId, poi);

                        db.Entry(poi).State = EntityState.Added;
                        proj.Pois.Add(poi);
                        // Detail and header texts must be present, because Entry(null) throws.
                        // Both are marked Added and moved to the new project.
                        db.Entry(poi.DetailText).State = EntityState.Added;
                        poi.DetailText.TblProject = proj;
                        db.Entry(poi.HeaderText).State = EntityState.Added;
                        poi.HeaderText.TblProject = proj;

                        // The jump action is marked Added so the copy gets its own row. Its tour
                        // is then swapped for the copy from lstTours, and a tour missing from the
                        // map throws KeyNotFoundException.
                        if (poi.TblJumpToTourActionSet != null)
                        {
                            db.Entry(poi.TblJumpToTourActionSet).State = EntityState.Added;
                        }

                        if (poi.TblJumpToTourActionSet?.TblTour != null)
                        {
                            var tourId = poi.TblJumpToTourActionSet.TblTour.Id;
                            poi.TblJumpToTourActionSet.TblTour = lstTours[tourId];
                        }

                        // The level swap works as for tours: the indexer throws if the level is
                        // not in the map.
                        if (lstLevels != null && lstLevels.Count > 0 && poi.Level != null)
                        {
                            poi.Level = lstLevels[poi.Level.Id];
                        }

                        // This save gives the poi its new key before its category and tour links
                        // are built.
                        db.SaveChanges();

                        // Category links are added through poi.TblCategories, so the context picks
                        // them up by change detection on the next save. A null category id or a
                        // category missing from the map throws.
                        var poiCategories = db.TblPoiCategories.Where(x => x.TblPoi.Id == oldPoiId);
                        foreach (var poiCat in poiCategories)
                        {
                            var poiCategory = new TblPoiCategory
                            {
                                TblCategory = lstCategories[(int)poiCat.TblCategoryId],
                                TblPoi = poi
                            };
                            poi.TblCategories.Add(poiCategory);
                        }

                        // Tour links are recreated the same way against the copied tours, with the
                        // same visibility range. A tour missing from the map throws
                        // KeyNotFoundException.
                        var tourPois = db.TblTourPois.Where(x => x.TblPoi.Id == oldPoiId);
                        foreach (var tourPoi in tourPois)
                        {
                            var tourPoiCopy = new TblTourPoi
                            {
                                TblTour = lstTours[(int)tourPoi.TblTourId],
                                TblPoi = poi,
                                PoiVisibilityRangeTour = tourPoi.PoiVisibilityRangeTour
                            };

                            poi.TblTours.Add(tourPoiCopy);
                        }

                        db.SaveChanges();
                    }
                }

                #endregion
                // Muss an dieser Stelle noch einmal die ProjektMasterId bestückt werden, da teilweise beim Clonvorgang Kollisionen entstehen
                proj.ProjectMasterId = destinationMasterId;

                // A null or empty description keeps the source's description.
                if (!string.IsNullOrEmpty(description))
                {
                    proj.Description = description;
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Duplicates one tour inside its own project. The tour, its texts, zoom rectangle, sync
        /// points and icon get new rows; level and categories are shared; points and poi links are
        /// copied to the new tour id. Nothing happens if no tour has tourId.
        /// </summary>
        public static void CloneTour(int tourId)
        {
            using (var db = new TalvevoDb())
            {
                // The tour is read tracked, so the state changes below turn this object into the
                // copy.
                var tour = db.TblTours.Include("DetailText")
                    .Include("TblTourSyncPoints")
                    .Include("HeaderText")
                    .Include("Level")
                    .Include("ZoomRectangle")
                    .FirstOrDefault(c => c.Id == tourId);
                if (tour != null)
                {
                    var oldTourId = tour.Id;
                    // TblProject is not in the Include list. The project id is read from it, and
                    // the project is loaded tracked as the copy's owner.
                    var projectId = tour.TblProject.Id;

                    var parent = db.TblProjects.First(p => p.Id == projectId);

                    // Setting the tracked source tour to Added makes SaveChanges insert it as a
                    // new row, and its source row stays as it is. Both texts must be set, because
                    // Entry(null) throws.
                    db.Entry(tour).State = EntityState.Added;
                    tour.TblProject = parent;

                    db.Entry(tour.DetailText).State = EntityState.Added;
                    tour.DetailText.TblProject = parent;

                    db.Entry(tour.HeaderText).State = EntityState.Added;
                    tour.HeaderText.TblProject = parent;

                    // The zoom rectangle is marked Added, so the copy gets its own rectangle row.
                    if (tour.ZoomRectangle != null)
                    {
                        db.Entry(tour.ZoomRectangle).State = EntityState.Added;
                    }

                    if (tour.TblTourSyncPoints.Any())
                    {
                        // Each sync point loaded with the tour is switched to Added and linked to
                        // the copy, giving the copy its own sync point rows.
                        foreach (var syncPoint in tour.TblTourSyncPoints)
                        {
                            db.Entry(syncPoint).State = EntityState.Added;
                            syncPoint.TblTour = tour;
                        }
                    }

                    // This save gives the copy its new Id, which the icon, point and poi copies
                    // below need.
                    db.SaveChanges();

                    // The source tour is found by its old id, and its icon is read untracked and
                    // inserted as a new coordinates row for the copy.
                    var tourIcon = db.TblTours.Include("TourIconPosition")
                        .First(t => t.Id == oldTourId)
                        .TourIconPosition;
                    if (tourIcon != null)
                    {
                        var iconCopy = db.TblCoordinates.AsNoTracking().First(tc => tc.Id == tourIcon.Id);
                        db.TblCoordinates.Add(iconCopy);
                        iconCopy.TblTour = tour;
                        tour.TourIconPosition = iconCopy;
                    }

                    // Each source category link is duplicated with the same category object, so
                    // the copy is linked to the same categories.
                    var tourCategories = db.TblTourCategories.Where(x => x.TblTour.Id == oldTourId);
                    foreach (var tourCat in tourCategories)
                    {
                        var tourCategory = new TblTourCategory
                        {
                            TblCategory = tourCat.TblCategory,
                            TblTour = tour
                        };
                        db.TblTourCategories.Add(tourCategory);
                    }

                    // Points are loaded first, projected into new rows with the copy's Id, and
                    // bulk-inserted outside change tracking.
                    var tourPoints = db.TblCoordinates.Where(point => point.TblTour.Id == oldTourId).ToList().Select(s => new TblCoordinates
                    {
                        Vector = s.Vector,
                        TourId = tour.Id
                    }).ToList();
                    db.BulkInsert(tourPoints);
                    db.SaveChanges();

                    // Each poi link of the source tour is recreated for the copy, with the same
                    // poi and visibility range. The Select runs lazily, only when BulkInsert
                    // enumerates it, after ToList has loaded the source rows.
                    var tourpois = db.TblTourPois.Where(ttp => ttp.TblTour.Id == oldTourId).ToList().Select(ss => new TblTourPoi
                    {
                        PoiVisibilityRangeTour = ss.PoiVisibilityRangeTour,
                        TblPoiId = ss.TblPoiId,
                        TblTourId = tour.Id
                    });

                    // These rows are written in one batch outside the change tracker, like the
                    // points above.
                    db.BulkInsert(tourpois);
                    db.SaveChanges();

                }
            }
        }

        /// <summary>
        /// Duplicates one poi inside its own project with new texts, metadata, jump action and
        /// category and tour links; level, images and media stay shared with the source.
        /// </summary>
        public static void ClonePoi(int poiId)
        {
            using (var db = new TalvevoDb())
            {
                // The poi is read tracked, so the state changes below turn this object into the
                // copy.
                var poi = db.TblPois.Include("DetailText")
                    .Include("HeaderText")
                    .Include("Metadata")
                    .Include("TblJumpToTourActionSet")
                    .FirstOrDefault(c => c.Id == poiId);
                if (poi != null)
                {
                    var oldPoiId = poi.Id;
                    // The copy is placed in the same project as the source poi.
                    var parent = db.TblProjects.First(p => p.Id == poi.ProjectId);
                    // Metadata and jump action are kept in locals so their source values stay
                    // reachable after poi.Metadata and poi.TblJumpToTourActionSet are replaced
                    // below.
                    var metadata = poi.Metadata;
                    var jump = poi.TblJumpToTourActionSet;

                    // Setting the tracked source poi to Added makes SaveChanges insert it as a new
                    // row; the source row is not changed.
                    db.Entry(poi).State = EntityState.Added;
                    poi.TblProject = parent;

                    // The texts are optional here: each one that exists is marked Added and moved
                    // to the project, giving the copy its own text rows.
                    if (poi.DetailText != null)
                    {
                        db.Entry(poi.DetailText).State = EntityState.Added;
                        poi.DetailText.TblProject = parent;
                    }

                    if (poi.HeaderText != null)
                    {
                        db.Entry(poi.HeaderText).State = EntityState.Added;
                        poi.HeaderText.TblProject = parent;
                    }

                    if (metadata != null)
                    {
                        // A new content row links the same media and gets its own copy of the
                        // text, as CloneProject does.
                        var mData = new TblContent
                        {
                            Description = metadata.Description,
                            AutoPlay = metadata.AutoPlay,
                            ContentType = metadata.ContentType,
                            Audio = metadata.Audio,
                            Video = metadata.Video,
                            Image = metadata.Image
                        };
                        db.TblContents.Add(mData);
                        if (metadata.Content != null)
                        {
                            // The text is read untracked, so AddLang inserts a new row for the
                            // copy instead of reusing the source's tracked text object.
                            var text = db.TblLanguages.AsNoTracking().First(x => x.Id == metadata.Content.Id);
                            mData.Content = AddLang(db, text, mData.Content, parent);
                        }
                        poi.Metadata = mData;
                    }

                    // The jump action is recreated with the same tour id, so the copy jumps to the
                    // same tour as the source.
                    if (jump != null)
                    {
                        var tourJump = new TblJumpToTourActionSet
                        {
                            Millisecond = jump.Millisecond,
                            ZoomLevel = jump.ZoomLevel,
                            TourId = jump.TourId
                        };
                        db.TblJumpToTourActionSet.Add(tourJump);
                        poi.TblJumpToTourActionSet = tourJump;
                    }

                    // This save gives the poi its new key; the category and tour links below are
                    // built against it.
                    db.SaveChanges();

                    // oldPoiId still names the source poi, so its links are read from the original.
                    foreach (var poiCat in db.TblPoiCategories.Where(x => x.TblPoiId == oldPoiId).ToList())
                    {
                        // Each source category link is duplicated with the same category id and
                        // the copied poi.
                        db.TblPoiCategories.Add(new TblPoiCategory
                        {
                            TblCategoryId = poiCat.TblCategoryId,
                            TblPoi = poi
                        });
                    }

                    // Tour links are copied the same way, keeping the tour id and visibility range
                    // and pointing at the copied poi.
                    foreach (var tourPoi in db.TblTourPois.Where(x => x.TblPoiId == oldPoiId).ToList())
                    {
                        db.TblTourPois.Add(new TblTourPoi
                        {
                            TblTourId = tourPoi.TblTourId,
                            TblPoi = poi,
                            PoiVisibilityRangeTour = tourPoi.PoiVisibilityRangeTour
                        });
                    }

                    // Stores the new category and tour links; the poi itself was saved above and
                    // stays if this save fails.
                    db.SaveChanges();
                }
            }
        }
        #endregion
    }
}
