/*
 * Only string auto-properties and no behaviour, so any text left unset stays null. The example
 * prints LabelTours, LabelPois, TooltipShare and TooltipClose from the static texts it resolves
 * for the requested language.
 */
namespace Exchange.Export
{
    /// <summary>
    /// The player's fixed texts, each resolved in the visitor's language.
    /// </summary>
    public class ExPlayerStaticText
    {
        /// <summary>
        /// Five entries of the global menu: AGB, cancel, FAQ, feedback and language.
        /// </summary>
        public string GlobalMenuAgbItem { get; set; }
        public string GlobalMenuCancelItem { get; set; }
        public string GlobalMenuFaqItem { get; set; }
        public string GlobalMenuFeedbackItem { get; set; }
        public string GlobalMenuLanguageItem { get; set; }
        /// <summary>
        /// Headings for the lists of categories, levels, POIs and tours.
        /// </summary>
        public string LabelCategories { get; set; }
        public string LabelLevel { get; set; }
        public string LabelPois { get; set; }
        public string LabelTours { get; set; }
        /// <summary>
        /// The tooltips start here and run, with few exceptions, to TooltipVideoPointsMenu.
        /// </summary>
        public string TooltipShare { get; set; }
        public string TooltipAltitudeChart { get; set; }
        public string TooltipAudioMute { get; set; }
        public string TooltipAudioUnmute { get; set; }
        public string TooltipCategoryItemMenu { get; set; }
        public string TooltipClipboard { get; set; }
        public string TooltipClose { get; set; }
        public string TooltipFacebook { get; set; }
        public string TooltipGlobalMenu { get; set; }
        /// <summary>
        /// Facebook, Google Plus, Twitter and SMS or MMS are separate share targets, each with its
        /// own tooltip.
        /// </summary>
        public string TooltipGooglePlus { get; set; }
        public string TooltipTourItemMenu { get; set; }
        public string TooltipHome { get; set; }
        public string TooltipLogo { get; set; }
        public string TooltipMap { get; set; }
        public string TooltipMapSettings { get; set; }
        public string TooltipMinimizeMainElement { get; set; }
        public string TooltipPoiItemMenu { get; set; }
        public string TooltipPostcard { get; set; }
        public string TooltipSearch { get; set; }
        public string TooltipTwitter { get; set; }
        public string TooltipVideoSettings { get; set; }
        public string TooltipVideoPause { get; set; }
        public string TooltipVideoPlay { get; set; }
        /// <summary>
        /// ProjectTitle sits among the tooltips but, by its name, is the project's title text.
        /// </summary>
        public string ProjectTitle { get; set; }
        public string TooltipSmsOrMms { get; set; }
        public string TooltipVideoFullscreen { get; set; }
        public string TooltipVideoHamburgerMenu { get; set; }
        public string TooltipVideoMinimize { get; set; }
        public string TooltipVideoPointsMenu { get; set; }
        /// <summary>
        /// One label for each of the four map modes, including the mode with no map.
        /// </summary>
        public string MapModeMap { get; set; }
        public string MapModeStreet { get; set; }
        public string MapModeHybrid { get; set; }
        public string MapModeNoMap { get; set; }
        /// <summary>
        /// Four video quality choices; Auto is the fourth, next to low, medium and high.
        /// </summary>
        public string VideoQualityLow { get; set; }
        public string VideoQualityMedium { get; set; }
        public string VideoQualityHigh { get; set; }
        public string VideoQualityAuto { get; set; }
        /// <summary>
        /// Shown after a copy to the clipboard; SmsShareText is the text used when sharing by SMS.
        /// </summary>
        public string SuccessCopyToClipboard { get; set; }
        public string SmsShareText { get; set; }
        /// <summary>
        /// Five labels of the feedback form, from its title to its send button.
        /// </summary>
        public string LabelFeedbackTitle { get; set; }
        public string LabelFeedbackName { get; set; }
        public string LabelFeedbackEmail { get; set; }
        public string LabelFeedbackMessage { get; set; }
        public string LabelFeedbackSend { get; set; }
        /// <summary>
        /// Five validation messages for that form; the mail field has two, one for a missing
        /// address and one for a wrong format.
        /// </summary>
        public string ValErrorNameRequired { get; set; }
        public string ValErrorMailRequired { get; set; }
        public string ValErrorMailFormatWrong { get; set; }
        public string ValErrorTitleRequired { get; set; }
        public string ValErrorMessageRequired { get; set; }
        /// <summary>
        /// The two possible outcomes of sending feedback.
        /// </summary>
        public string MessageFeedbackSendSuccessful { get; set; }
        public string MessageFeedbackSendFailed { get; set; }
        public string LabelVisibleInCard { get; set; }
        public string TooltipRemoveFilter { get; set; }
        public string SearchPlaceholderText { get; set; }
        public string LabelBackgroundMusic { get; set; }
        /// <summary>
        /// LabelOn and LabelOff form a pair, as do LabelYes and LabelNo below.
        /// </summary>
        public string LabelOn { get; set; }
        public string LabelOff { get; set; }
        public string LabelSwitchFullScreen { get; set; }
        public string LabelYes { get; set; }
        public string LabelNo { get; set; }
        public string BrowserNotSupported { get; set; }
        public string LikeLinkQuickinfo { get; set; }
    }
}
