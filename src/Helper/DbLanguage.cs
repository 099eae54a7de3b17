/*
 * Turns multilingual text rows (TblLanguage, one column per language) into single strings, and
 * builds the default texts a new project starts with. String lookups go through the two-argument
 * GetContent, which maps a two-letter code to a column without regard to case. The three-argument
 * overload wraps it with a fallback to a default language, and GetStaticTextPlayer and
 * DbPostcard.GetPlayerPostcard build their labels through that fallback. GetText makes the same
 * column choice from the SupportedLanguages enum instead of a string. GetDefaultStaticText and
 * GetDefaultPostcard only build object graphs in memory, with each text tied to the given project;
 * they save nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Database.Enums;
using Exchange.Export;

namespace Database.Helper {
	public static class DbLanguage {
		/// <summary>
		/// Picks one column of l for an enum value, with no fallback: an empty column comes back as
		/// is. The nine cases match the nine columns that the string-coded GetContent reads.
		/// </summary>
		public static string GetText(TblLanguage l, SupportedLanguages language) {
			// A missing row gives null here, whereas the three-argument GetContent gives the
			// visible placeholder "[Content Null]" instead.
			if( l == null ) {
				return null;
			}

			switch( language ) {
				case SupportedLanguages.De:
					return l.De;
				case SupportedLanguages.En:
					return l.En;
				case SupportedLanguages.Fr:
					return l.Fr;
				case SupportedLanguages.It:
					return l.It;
				case SupportedLanguages.Zh:
					return l.Zh;
				case SupportedLanguages.Ar:
					return l.Ar;
				case SupportedLanguages.Es:
					return l.Es;
				case SupportedLanguages.Tr:
					return l.Tr;
				case SupportedLanguages.Pt:
					return l.Pt;
				default:
					// Reached only by an enum value with no case above, such as a numeric cast to
					// SupportedLanguages. The exception carries the parameter name and the value
					// that failed.
					throw new ArgumentOutOfRangeException( "language", language, null );
			}
		}

		/// <summary>
		/// Builds the player's export object by resolving each text row separately with
		/// GetContent's fallback. So one label can come from the requested language while the next
		/// falls back to the default. For example, with language "fr" and default "en", a row
		/// holding only De and En texts yields its En text. t itself must not be null, because
		/// every property access dereferences it. A null row inside t yields "[Content Null]" for
		/// that label, and the other labels are not affected.
		/// </summary>
		public static ExPlayerStaticText GetStaticTextPlayer( TblPlayerStaticText t, string language, string defaultLanguage ) {
			// Only the properties named here are copied into the export object; any other property
			// of t stays out of the result.
			return new ExPlayerStaticText
			{
				GlobalMenuAgbItem = GetContent( t.GlobalMenuAgbItem, language, defaultLanguage ),
				GlobalMenuCancelItem = GetContent( t.GlobalMenuCancelItem, language, defaultLanguage ),
				GlobalMenuFaqItem = GetContent( t.GlobalMenuFaqItem, language, defaultLanguage ),
				GlobalMenuFeedbackItem = GetContent( t.GlobalMenuFeedbackItem, language, defaultLanguage ),
				GlobalMenuLanguageItem = GetContent( t.GlobalMenuLanguageItem, language, defaultLanguage ),
				LabelCategories = GetContent( t.LabelCategories, language, defaultLanguage ),
				LabelLevel = GetContent( t.LabelLevel, language, defaultLanguage ),
				LabelPois = GetContent( t.LabelPois, language, defaultLanguage ),
				LabelTours = GetContent( t.LabelTours, language, defaultLanguage ),
				TooltipShare = GetContent( t.TooltipShare, language, defaultLanguage ),
				TooltipAltitudeChart = GetContent( t.TooltipAltitudeChart, language, defaultLanguage ),
				TooltipAudioMute = GetContent( t.TooltipAudioMute, language, defaultLanguage ),
				TooltipAudioUnmute = GetContent( t.TooltipAudioUnmute, language, defaultLanguage ),
				TooltipCategoryItemMenu = GetContent( t.TooltipCategoryItemMenu, language, defaultLanguage ),
				TooltipClipboard = GetContent( t.TooltipClipboard, language, defaultLanguage ),
				TooltipClose = GetContent( t.TooltipClose, language, defaultLanguage ),
				TooltipFacebook = GetContent( t.TooltipFacebook, language, defaultLanguage ),
				TooltipGlobalMenu = GetContent( t.TooltipGlobalMenu, language, defaultLanguage ),
				TooltipGooglePlus = GetContent( t.TooltipGooglePlus, language, defaultLanguage ),
				TooltipTourItemMenu = GetContent( t.TooltipTourItemMenu, language, defaultLanguage ),
				TooltipHome = GetContent( t.TooltipHome, language, defaultLanguage ),
				TooltipLogo = GetContent( t.TooltipLogo, language, defaultLanguage ),
				TooltipMap = GetContent( t.TooltipMap, language, defaultLanguage ),
				TooltipMapSettings = GetContent( t.TooltipMapSettings, language, defaultLanguage ),
				TooltipMinimizeMainElement = GetContent( t.TooltipMinimizeMainElement, language, defaultLanguage ),
				TooltipPoiItemMenu = GetContent( t.TooltipPoiItemMenu, language, defaultLanguage ),
				TooltipPostcard = GetContent( t.TooltipPostcard, language, defaultLanguage ),
				TooltipSearch = GetContent( t.TooltipSearch, language, defaultLanguage ),
				TooltipTwitter = GetContent( t.TooltipTwitter, language, defaultLanguage ),
				TooltipVideoSettings = GetContent( t.TooltipVideoSettings, language, defaultLanguage ),
				TooltipVideoPause = GetContent( t.TooltipVideoPause, language, defaultLanguage ),
				TooltipVideoPlay = GetContent( t.TooltipVideoPlay, language, defaultLanguage ),
				ProjectTitle = GetContent( t.ProjectTitle, language, defaultLanguage ),
				TooltipSmsOrMms = GetContent( t.TooltipSmsOrMms, language, defaultLanguage ),
				TooltipVideoFullscreen = GetContent( t.TooltipVideoFullscreen, language, defaultLanguage ),
				TooltipVideoHamburgerMenu = GetContent( t.TooltipVideoHamburgerMenu, language, defaultLanguage ),
				TooltipVideoMinimize = GetContent( t.TooltipVideoMinimize, language, defaultLanguage ),
				TooltipVideoPointsMenu = GetContent( t.TooltipVideoPointsMenu, language, defaultLanguage ),
				MapModeMap = GetContent( t.MapModeMap, language, defaultLanguage ),
				MapModeStreet = GetContent( t.MapModeStreet, language, defaultLanguage ),
				MapModeHybrid = GetContent( t.MapModeHybrid, language, defaultLanguage ),
				MapModeNoMap = GetContent( t.MapModeNoMap, language, defaultLanguage ),
				VideoQualityLow = GetContent( t.VideoQualityLow, language, defaultLanguage ),
				VideoQualityMedium = GetContent( t.VideoQualityMedium, language, defaultLanguage ),
				VideoQualityHigh = GetContent( t.VideoQualityHigh, language, defaultLanguage ),
				VideoQualityAuto = GetContent( t.VideoQualityAuto, language, defaultLanguage ),
				SuccessCopyToClipboard = GetContent( t.SuccessCopyToClipboard, language, defaultLanguage ),
				SmsShareText = GetContent( t.SmsShareText, language, defaultLanguage ),
				LabelFeedbackTitle = GetContent( t.LabelFeedbackTitle, language, defaultLanguage ),
				LabelFeedbackName = GetContent( t.LabelFeedbackName, language, defaultLanguage ),
				LabelFeedbackEmail = GetContent( t.LabelFeedbackEmail, language, defaultLanguage ),
				LabelFeedbackMessage = GetContent( t.LabelFeedbackMessage, language, defaultLanguage ),
				LabelFeedbackSend = GetContent( t.LabelFeedbackSend, language, defaultLanguage ),
				ValErrorNameRequired = GetContent( t.ValErrorNameRequired, language, defaultLanguage ),
				ValErrorMailRequired = GetContent( t.ValErrorMailRequired, language, defaultLanguage ),
				ValErrorMailFormatWrong = GetContent( t.ValErrorMailFormatWrong, language, defaultLanguage ),
				ValErrorTitleRequired = GetContent( t.ValErrorTitleRequired, language, defaultLanguage ),
				ValErrorMessageRequired = GetContent( t.ValErrorMessageRequired, language, defaultLanguage ),
				MessageFeedbackSendSuccessful = GetContent( t.MessageFeedbackSendSuccessful, language, defaultLanguage ),
				MessageFeedbackSendFailed = GetContent( t.MessageFeedbackSendFailed, language, defaultLanguage ),
				LabelVisibleInCard = GetContent( t.LabelVisibleInCard, language, defaultLanguage ),
				TooltipRemoveFilter = GetContent( t.TooltipRemoveFilter, language, defaultLanguage ),
				SearchPlaceholderText = GetContent( t.SearchPlaceholderText, language, defaultLanguage ),
				LabelBackgroundMusic = GetContent( t.LabelBackgroundMusic, language, defaultLanguage ),
				LabelOn = GetContent( t.LabelOn, language, defaultLanguage ),
				LabelOff = GetContent( t.LabelOff, language, defaultLanguage ),
				LabelSwitchFullScreen = GetContent( t.LabelSwitchFullScreen, language, defaultLanguage ),
				LabelYes = GetContent( t.LabelYes, language, defaultLanguage ),
				LabelNo = GetContent( t.LabelNo, language, defaultLanguage ),
				BrowserNotSupported = GetContent( t.BrowserNotSupported, language, defaultLanguage ),
				LikeLinkQuickinfo = GetContent( t.LikeLinkQuickinfo, language, defaultLanguage )
			};
		}

		/// <summary>
		/// Returns a fresh TblPlayerStaticText graph holding one new TblLanguage per text. Each row
		/// is linked to project p, typed as Text and marked "PLAYER_TEXT" in Description. Most rows
		/// fill only De and En, so any other language falls back through GetContent to the default
		/// language. For example, TooltipShare asked for in "es" with default "en" gives "Share".
		/// LanguageText is the one row that fills all nine columns, so each language has its own
		/// display name.
		/// </summary>
		public static TblPlayerStaticText GetDefaultStaticText( TblProject p ) {
			// Every call creates new row objects, so two calls for the same project give two
			// independent sets of texts rather than shared ones.
			return new TblPlayerStaticText
			{
				LikeLinkQuickinfo = new TblLanguage { De = "Like", En = "Like", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				BrowserNotSupported = new TblLanguage { De = "Diese Funktion ist derzeit für ihren Browser nicht verfügbar.", En = "This feature for your Browser is not available at the moment.", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				GlobalMenuAgbItem = new TblLanguage { De = "AGB", En = "Terms and Conditions", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				GlobalMenuCancelItem = new TblLanguage { De = "Abbrechen", En = "Cancel", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				GlobalMenuFaqItem = new TblLanguage { De = "FAQ", En = "FAQ", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				GlobalMenuFeedbackItem = new TblLanguage { De = "Feedback", En = "Feedback", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				GlobalMenuLanguageItem = new TblLanguage { De = "Sprache", En = "Language", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelCategories = new TblLanguage { De = "Kategorien", En = "Categories", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelLevel = new TblLanguage { De = "Ebene", En = "Level", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelPois = new TblLanguage { De = "POIs", En = "POIs", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelTours = new TblLanguage { De = "Route", En = "Tour", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipShare = new TblLanguage { De = "Teilen", En = "Share", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipAltitudeChart = new TblLanguage { De = "Höhenprofil", En = "Altitude Profile", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipAudioMute = new TblLanguage { De = "Stummschaltung", En = "Mute", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipAudioUnmute = new TblLanguage { De = "Stummschaltung deaktivieren", En = "Unmute", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipCategoryItemMenu = new TblLanguage { De = "Kategorie Menü", En = "Category Menu", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipClipboard = new TblLanguage { De = "Zwischenablage", En = "Clipboard", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipClose = new TblLanguage { De = "Schließen", En = "Close", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipFacebook = new TblLanguage { De = "Facebook", En = "Facebook", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipGlobalMenu = new TblLanguage { De = "Menü", En = "Menu", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipGooglePlus = new TblLanguage { De = "Google Plus", En = "Google Plus", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipTourItemMenu = new TblLanguage { De = "Routenmenü", En = "Tourmenu", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipHome = new TblLanguage { De = "Zurück zur Startseite", En = "Back to Home", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipLogo = new TblLanguage { De = "Zurück zur Startseite", En = "Back to Home", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipMap = new TblLanguage { De = "Karte", En = "map", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipMapSettings = new TblLanguage { De = "Kartenmodus", En = "Mapmode", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipMinimizeMainElement = new TblLanguage { De = "minimieren", En = "minimize", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipPoiItemMenu = new TblLanguage { De = "POI Menü", En = "POI Menu", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipPostcard = new TblLanguage { De = "Postkarte", En = "Postcard", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipSearch = new TblLanguage { De = "Suche", En = "Search", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipTwitter = new TblLanguage { De = "Twitter", En = "Twitter", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoSettings = new TblLanguage { De = "Videoqualität", En = "Video Quality", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoPause = new TblLanguage { De = "Pause", En = "Pause", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoPlay = new TblLanguage { De = "Start", En = "Play", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ProjectTitle = new TblLanguage { De = "360° Video Player", En = "360° Video Player", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipSmsOrMms = new TblLanguage { De = "SMS/MMS", En = "SMS/MMS", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoFullscreen = new TblLanguage { De = "Vollbildmodus aktivieren", En = "activate fullscreen", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoHamburgerMenu = new TblLanguage { De = "Karte / Höhenprofil", En = "Map / Altitude Profile", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoMinimize = new TblLanguage { De = "Vollbildmodus deaktivieren", En = "deactivate fullscreen", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipVideoPointsMenu = new TblLanguage { De = "Videoqualität", En = "Video Quality", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MapModeMap = new TblLanguage { De = "Satellite", En = "Satellite", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MapModeStreet = new TblLanguage { De = "Straße", En = "Street", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MapModeHybrid = new TblLanguage { De = "Hybrid", En = "Hybrid", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MapModeNoMap = new TblLanguage { De = "Keine Karte", En = "No Map", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				VideoQualityLow = new TblLanguage { De = "Low", En = "Low", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				VideoQualityMedium = new TblLanguage { De = "Medium", En = "Medium", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				VideoQualityHigh = new TblLanguage { De = "High", En = "High", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				VideoQualityAuto = new TblLanguage { De = "Auto", En = "Auto", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				SuccessCopyToClipboard = new TblLanguage { De = "Wurde in die Zwischenablage kopiert", En = "Successfully copied to clipboard", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				SmsShareText = new TblLanguage { De = "Ich habe eine super Seite entdeckt …", En = "I'v found an interesting website...", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LanguageText = new TblLanguage { De = "Deutsch (German)", En = "English", Fr = "français (French)", It = "italiano (Italian)", Zh = "中文 (Chinese)", Ar = "العربية (Arabic)", Es = "español (Spanish)", Tr = "Türkçe (Turkish)", Pt = "português (Portuguese)", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelFeedbackTitle = new TblLanguage { De = "Feedback", En = "Feedback", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelFeedbackName = new TblLanguage { De = "Name", En = "Name", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelFeedbackMessage = new TblLanguage { De = "Nachricht", En = "Message", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelFeedbackEmail = new TblLanguage { De = "E-Mail", En = "E-Mail", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelFeedbackSend = new TblLanguage { De = "Absenden", En = "Send", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ValErrorNameRequired = new TblLanguage { De = "Name benötigt", En = "Name required", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ValErrorMailRequired = new TblLanguage { De = "E-Mail benötigt", En = "E-Mail required", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ValErrorMailFormatWrong = new TblLanguage { De = "E-Mail Format ungültig", En = "E-Mail Format not valid", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ValErrorTitleRequired = new TblLanguage { De = "Titel benötigt", En = "Title required", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				ValErrorMessageRequired = new TblLanguage { De = "Nachricht benötigt", En = "Message needed", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MessageFeedbackSendSuccessful = new TblLanguage { De = "Feedback wurde erfolgreich versandt", En = "Feedback successfully sent", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				MessageFeedbackSendFailed = new TblLanguage { De = "Feedback konnte nicht versandt werden", En = "Feedback couldn't be sent", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelVisibleInCard = new TblLanguage { De = "Sichtbar in Karte", En = "Visible in Map", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				TooltipRemoveFilter = new TblLanguage { De = "Filter entfernen", En = "Remove Filter", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				SearchPlaceholderText = new TblLanguage { De = "Suche nach...", En = "Searchcriteria...", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelBackgroundMusic = new TblLanguage { De = "Hintergrundmusik", En = "Background music", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelOn = new TblLanguage { De = "Ein", En = "On", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelOff = new TblLanguage { De = "Aus", En = "Off", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelSwitchFullScreen = new TblLanguage { De = "Wechseln in Vollbildmodus?", En = "Switch to fullscreen?", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelYes = new TblLanguage { De = "Ja", En = "Yes", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" },
				LabelNo = new TblLanguage { De = "Nein", En = "No", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "PLAYER_TEXT" }
			};
		}

		/// <summary>
		/// Builds the default postcard texts on the same pattern as GetDefaultStaticText: ten new
		/// rows linked to p, typed as Text and marked "POSTCARD_TEXT", each with only De and En
		/// filled. No image is set, so PostcardImage keeps the default value of its type.
		/// </summary>
		public static TblPostcard GetDefaultPostcard( TblProject p ) {
			return new TblPostcard
			{
				FromMailDisplayname = new TblLanguage { De = "Absender", En = "Sender", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				ToMailDisplayname = new TblLanguage { De = "Empfänger E-Mail", En = "Receiver E-Mail", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				MessageDisplayname = new TblLanguage { De = "Nachricht", En = "Message", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				TitleDisplayname = new TblLanguage { De = "Postkarte versenden", En = "Send Postcard", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				ValFromMailRequired = new TblLanguage { De = "Absender benötigt", En = "Sender required", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				ValToMailRequired = new TblLanguage { De = "Empfänger-Email benötigt", En = "Receiver E-Mail requied", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				ValMessageRequired = new TblLanguage { De = "Nachricht benötigt", En = "Message required", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				SendDisplayname = new TblLanguage { De = "Senden", En = "Send", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				SuccessMessage = new TblLanguage { De = "Nachricht erfolgreich versandt", En = "Message sent successfully", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
				FailMessage = new TblLanguage { De = "Nachricht konnte nicht verschickt werden", En = "Message could not be sent", TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "POSTCARD_TEXT" },
			};
		}

		/// <summary>
		/// Resolves one text row with a fallback. It first tries language; if that column is null
		/// or empty, or the code is unknown, it reads defaultLanguage instead. Example: with
		/// language "IT" and an empty It column, a default of "de" returns content.De. With
		/// language "xx", the NotSupportedException is caught and the same default is used. The
		/// default lookup sits outside the try, so an unknown defaultLanguage still throws
		/// NotSupportedException to the caller. An empty default column is returned as it is.
		/// </summary>
		public static string GetContent( TblLanguage content, string language, string defaultLanguage) {
			// This check guards both lookups below, which dereference content without checking it
			// themselves.
			if( content == null ) {
				return "[Content Null]";
			}

			try {
				var c = GetContent( content, language );
				// An empty string counts as missing just like null, so a translation saved as ""
				// still falls back to the default language.
				if( string.IsNullOrEmpty( c ) ) {
					return GetContent( content, defaultLanguage );
				}
				else {
					return c;
				}
			}
			catch( NotSupportedException) {
				// Only NotSupportedException is caught. A null language makes ToLowerInvariant
				// throw NullReferenceException, which is not caught and reaches the caller.
				return GetContent( content, defaultLanguage );
			}	
		}

		/// <summary>
		/// Builds one ExLanguage per code in a semicolon-separated list, keeping the list's order.
		/// Each DisplayName is that code's column of content. Example: "de;en;;fr" gives three
		/// entries, de, en and fr, because RemoveEmptyEntries drops the empty item between the two
		/// semicolons. Duplicate codes give duplicate entries.
		/// </summary>
		public static List<ExLanguage> GetSupportedLanguages( TblLanguage content, string supportedLanguages ) {
			var l = new List<ExLanguage>();
			// Items are not trimmed, so "de; en" passes " en" to GetContent, which throws
			// NotSupportedException; nothing in this method catches it. A null list throws on
			// Split.
			foreach( var lang in supportedLanguages.Split( new[] { ';' }, StringSplitOptions.RemoveEmptyEntries ).ToList() ) {
				// IsoCode keeps the code exactly as written in the list, while the lookup ignores
				// case. DisplayName is null or empty when that column is, because this path has no
				// default-language fallback.
				l.Add( new ExLanguage
				{
					IsoCode = lang,
					DisplayName = GetContent( content, lang )
				} );
			}

			return l;
		}

		/// <summary>
		/// Maps a two-letter code to its column of content; content must be non-null.
		/// ToLowerInvariant makes "DE", "De" and "de" all read the same column. A longer code such
		/// as "de-CH" matches no case.
		/// </summary>
		public static string GetContent( TblLanguage content, string language ) {
			switch( language.ToLowerInvariant() ) {
				case "de":
					return content.De;
				case "en":
					return content.En;
				case "fr":
					return content.Fr;
				case "it":
					return content.It;
				case "zh":
					return content.Zh;
				case "ar":
					return content.Ar;
				case "es":
					return content.Es;
				case "tr":
					return content.Tr;
				case "pt":
					return content.Pt;
				default:
					// An unknown code throws rather than returning null. The three-argument
					// GetContent relies on this to tell an unknown code apart from an empty
					// translation, catching the exception to fall back to the default language.
					throw new NotSupportedException();
			}
		}
	}
}
