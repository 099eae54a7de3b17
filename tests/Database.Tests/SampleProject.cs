/*
 * DatabaseTest deletes and recreates talvevo.sqlite before each test that derives from it, and the
 * assembly attribute makes the tests run one after another because they all share that one file.
 * SampleProject.Store builds a full project, with masters, colours, fonts, texts, a level, a
 * category, a tour and a POI, and saves it in three steps. Rows that refer back to an earlier row
 * are added only after that row has been saved. The ids the database assigned are kept in the
 * returned instance so tests can look rows up and build expected selectors.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Database.Enums;
using Database.Helper;
using Exchange.Enums;
using Exchange.Export;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Database.Tests
{
    /// <summary>
    /// Each database test starts from an empty talvevo.sqlite.
    /// </summary>
    public abstract class DatabaseTest
    {
        /// <summary>
        /// Pooled connections are cleared first so none holds the file open while it is deleted;
        /// Initialize(true) then creates the schema at once.
        /// </summary>
        protected DatabaseTest()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete("talvevo.sqlite");
            using (var db = new TalvevoDb())
            {
                db.Database.Initialize(true);
            }
        }
    }

    /// <summary>
    /// Stores a whole project the way the admin back end does, and keeps the ids it got.
    /// </summary>
    public class SampleProject
    {
        /// <summary>
        /// These are filled at the end of Store, once the last save has assigned every id.
        /// </summary>
        public int ProjectId, MasterId, OtherMasterId, LevelId, OverlayId, CategoryId, TourId, PoiId;

        /// <summary>
        /// Text rows are tied to project p and all carry the description "TEST".
        /// </summary>
        public static TblLanguage Text(TblProject p, string de, string en) =>
            new TblLanguage { De = de, En = en, TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "TEST" };

        /// <summary>
        /// For example, "logo" gives "logo_high.jpg" and "logo_low.jpg".
        /// </summary>
        public static TblImage Image(string name) =>
            new TblImage { ImageHigh = name + "_high.jpg", ImageLow = name + "_low.jpg", Name = name };

        public static ExVector Vector(double lat, double lon) => new ExVector { Lat = lat, Lon = lon };

        /// <summary>
        /// mainColor lets tests feed a 9-digit ARGB or a 7-digit colour; with uploadedFont false
        /// the font is marked as a built-in web font and has no regular or bold files.
        /// </summary>
        public static SampleProject Store(string mainColor = "#FF112233", bool uploadedFont = true)
        {
            var s = new SampleProject();
            using (var db = new TalvevoDb())
            {
                var master = new TblProjectMaster { Name = "Master" };
                // This second master is saved too but is not attached to the project.
                var other = new TblProjectMaster { Name = "Other master" };
                var p = new TblProject
                {
                    Description = "Sample",
                    ProjectMaster = master,
                    LogoImage = Image("logo"),
                    ZoomRectangle = new TblRectangle { LeftTop = Vector(48, 9), RightBotton = Vector(47, 10) },
                    FontFamily = new TblFontFamily
                    {
                        Name = "Sample Sans",
                        IsBuildInWebFont = !uploadedFont,
                        Regular = uploadedFont ? new TblFontSingle { EotLink = "r.eot", TtfLink = "r.ttf", WoffLink = "r.woff" } : null,
                        Bold = uploadedFont ? new TblFontSingle { EotLink = "b.eot", TtfLink = "b.ttf", WoffLink = "b.woff" } : null
                    }
                };
                // ProjectColors is never assigned here, so the colours are set on the object the
                // new project already holds.
                p.ProjectColors.MainColor = mainColor;
                p.ProjectColors.FontColor = "#000000";
                p.ProjectColors.BackgroundColor = "#FFFFFFFF";
                db.TblProjects.Add(p);
                db.TblProjectsMasters.Add(other);
                // The first save gives the project its Id before rows that point back at it are
                // created.
                db.SaveChanges();

                // The project's own texts point back at it, so they follow its first save.
                p.PlayerStaticsText = DbLanguage.GetDefaultStaticText(p);
                p.PostCardSettings = DbLanguage.GetDefaultPostcard(p);
                p.PostCardSettings.PostcardImage = Image("postcard");
                p.WellcomeContent = new TblContent { Description = "Welcome", ContentType = EnumContentType.Text, Content = Text(p, "Willkommen", "Welcome") };
                p.BackgroundMusic = new TblAudio { Mp3LinkBackground = "music.mp3", Mp3Tag = Text(p, "Musik", "Music"), AudioType = EnumAudioType.Background };
                // Title and link are separate language rows, each with a German and an English
                // value.
                p.Links.Add(new TblLink { Name = "Home", Title = Text(p, "Startseite", "Home"), Link = Text(p, "https://de.example", "https://en.example") });

                // The overlay is created inside the level, so it is saved with it and its Id is
                // read later through level.Overlay.
                var level = new TblLevel { Description = "Ground", TblProject = p, HeaderText = Text(p, "Erdgeschoss", "Ground floor"), Overlay = new TblOverlay { Description = "Plan" } };
                var category = new TblCategory { Description = "Nature", TblProject = p, Image = Image("cat"), HeaderText = Text(p, "Natur", "Nature"), DetailText = Text(p, "Wald", "Forest") };
                var tour = new TblTour
                {
                    Description = "Lake tour",
                    TblProject = p,
                    Level = level,
                    OverviewImage = Image("tour"),
                    ImageMapVideo = Image("tourvideo"),
                    ZoomRectangle = new TblRectangle { LeftTop = Vector(48, 9), RightBotton = Vector(47, 10) },
                    HeaderText = Text(p, "Seerunde", "Lake tour"),
                    DetailText = Text(p, "Am See", "By the lake")
                };
                // Two route points are added here; the icon position added later also refers to
                // the tour and becomes a third.
                tour.TblTourPoints.Add(new TblCoordinates { Vector = Vector(47.0, 9.0) });
                tour.TblTourPoints.Add(new TblCoordinates { Vector = Vector(48.0, 9.0) });
                tour.TblTourSyncPoints.Add(new TblTourSyncPoints { Altitude = 400, Latitude = 47.0, Longitude = 9.0, TimeId = 1 });
                // Tour and category are linked through a join row; the POI is linked the same way
                // below.
                tour.TblCategories.Add(new TblTourCategory { TblCategory = category });
                db.TblTours.Add(tour);
                // The second save gives the tour its Id, which the icon position and the POI's
                // jump action refer to.
                db.SaveChanges();

                // A tour and its icon point at each other, so the icon follows the tour's save.
                tour.TourIconPosition = new TblCoordinates { Vector = Vector(47.5, 9.5), TblTour = tour };
                var poi = new TblPoi
                {
                    Description = "Boat house",
                    TblProject = p,
                    Level = level,
                    OverviewImage = Image("poi"),
                    ImageMapVideo = Image("poivideo"),
                    HeaderText = Text(p, "Bootshaus", "Boat house"),
                    DetailText = Text(p, "Alt", "Old"),
                    Metadata = new TblContent { Description = "Boat", ContentType = EnumContentType.ImageFree, Image = Image("boat"), Content = Text(p, "Ein Boot", "A boat") },
                    TblJumpToTourActionSet = new TblJumpToTourActionSet { Millisecond = 1500, ZoomLevel = 2, TblTour = tour }
                };
                poi.TblCategories.Add(new TblPoiCategory { TblCategory = category });
                // The tour link row carries the POI's visibility range of 250 for this tour.
                poi.TblTours.Add(new TblTourPoi { TblTour = tour, PoiVisibilityRangeTour = 250 });
                db.TblPois.Add(poi);
                // The third save stores the POI together with the tour's icon position.
                db.SaveChanges();

                s.ProjectId = p.Id; s.MasterId = master.Id; s.OtherMasterId = other.Id;
                s.LevelId = level.Id; s.OverlayId = level.Overlay.Id; s.CategoryId = category.Id;
                s.TourId = tour.Id; s.PoiId = poi.Id;
            }
            return s;
        }
    }
}
