/*
 * Stores the sample project in a freshly created database, then reopens it in a new context and
 * follows navigation properties without explicit includes to check that each relation was saved
 * and loads back. Reference checks with Assert.Same show that one level and one tour instance are
 * shared by the project, its tours and its POIs within that context.
 */
using System.Linq;
using Xunit;

namespace Database.Tests
{
    public class DatabaseTests : DatabaseTest
    {
        [Fact]
        public void StoredProjectLoadsWithEveryRelation()
        {
            var s = SampleProject.Store();
            using (var db = new TalvevoDb())
            {
                // This context is separate from the one Store used, so every value read here comes
                // back from the database.
                var p = db.TblProjects.Single(x => x.Id == s.ProjectId);
                Assert.Equal("Master", p.ProjectMaster.Name);
                Assert.Equal("#FF112233", p.ProjectColors.MainColor);
                Assert.Equal("b.woff", p.FontFamily.Bold.WoffLink);
                Assert.Equal("logo_high.jpg", p.LogoImage.ImageHigh);
                Assert.Equal(48, p.ZoomRectangle.LeftTop.Lat);
                Assert.Equal("Tour", p.PlayerStaticsText.LabelTours.En);
                Assert.Equal("Send", p.PostCardSettings.SendDisplayname.En);
                Assert.Equal("Home", p.Links.Single().Title.En);
                Assert.Contains(p.TblLanguages, l => l.Description == "PLAYER_TEXT");
                // Every language row in the database must belong to the stored project.
                Assert.All(db.TblLanguages, l => Assert.Equal(s.ProjectId, l.ProjectId));

                var level = p.Levels.Single();
                Assert.Equal(s.OverlayId, level.OverlayId);
                Assert.Equal("Plan", level.Overlay.Description);

                var tour = p.Tours.Single();
                // One context returns a single instance per key, so the tour's level is the very
                // object found through the project.
                Assert.Same(level, tour.Level);
                // Store adds two route points, and the icon position also refers to the tour,
                // which makes three.
                Assert.Equal(3, tour.TblTourPoints.Count);
                Assert.All(tour.TblTourPoints, c => Assert.Equal(s.TourId, c.TourId));
                Assert.Equal(9.5, tour.TourIconPosition.Vector.Lon);
                Assert.Equal(400, tour.TblTourSyncPoints.Single().Altitude);

                var category = p.Categories.Single();
                Assert.Equal(s.TourId, category.Tours.Single().TblTourId);
                Assert.Equal(s.PoiId, category.Pois.Single().TblPoiId);

                var poi = p.Pois.Single();
                Assert.Same(level, poi.Level);
                Assert.Equal("A boat", poi.Metadata.Content.En);
                // The POI's jump action and its tour link both lead to the same tour instance.
                Assert.Same(tour, poi.TblJumpToTourActionSet.TblTour);
                Assert.Equal(250, poi.TblTours.Single().PoiVisibilityRangeTour);
                Assert.Same(tour, poi.TblTours.Single().TblTour);
            }
        }
    }
}
