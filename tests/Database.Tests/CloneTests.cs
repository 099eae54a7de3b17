/*
 * xUnit tests of the DbClone methods. Each test stores a fresh sample project, runs one clone
 * call, then opens a new TalvevoDb to check both the copy and the untouched source.
 * AssertCopiedStructure checks that the copied rows point at each other rather than at source
 * rows. AssertSourceUnchanged re-reads the source afterwards. AssertOwnedBy checks that texts
 * belong to the expected project. The last test relies on the database holding only the one stored
 * sample project.
 */
using System;
using System.Linq;
using Database.Helper;
using Xunit;

namespace Database.Tests
{
    public class CloneTests : DatabaseTest
    {
        /// <summary>
        /// Passes only if every given text has ProjectId equal to p.Id; with no texts it passes
        /// trivially.
        /// </summary>
        private static void AssertOwnedBy(TblProject p, params TblLanguage[] texts) =>
            Assert.All(texts, t => Assert.Equal(p.Id, t.ProjectId));

        /// <summary>
        /// The copy's levels, categories, tours and POIs are new rows that point at each other.
        /// </summary>
        private static void AssertCopiedStructure(TblProject source, TblProject copy)
        {
            // Single fails if the sample's one level, category, tour or POI was copied zero times
            // or more than once.
            var level = copy.Levels.Single();
            var category = copy.Categories.Single();
            var tour = copy.Tours.Single();
            var poi = copy.Pois.Single();
            // Different Ids prove these are new rows, not source rows moved to the copy.
            Assert.NotEqual(source.Levels.Single().Id, level.Id);
            Assert.NotEqual(source.Categories.Single().Id, category.Id);
            Assert.NotEqual(source.Tours.Single().Id, tour.Id);
            Assert.NotEqual(source.Pois.Single().Id, poi.Id);

            // Assert.Same works because one context returns one object per row, so sameness means
            // the reference goes to the copied row, not to a source row with equal values.
            Assert.Same(level, tour.Level);
            Assert.Same(level, poi.Level);
            // The jump action must target the copied tour, not the source tour.
            Assert.Same(tour, poi.TblJumpToTourActionSet.TblTour);
            Assert.Same(tour, poi.TblTours.Single().TblTour);
            // The visibility range travels with the new join row.
            Assert.Equal(250, poi.TblTours.Single().PoiVisibilityRangeTour);
            Assert.Same(category, poi.TblCategories.Single().TblCategory);
            Assert.Same(category, tour.TblCategories.Single().TblCategory);
            // The route point at latitude 48.0 and the sync point with altitude 400 must reach the
            // copied tour.
            Assert.Contains(tour.TblTourPoints, c => c.Vector.Lat == 48.0);
            Assert.Equal(400, tour.TblTourSyncPoints.Single().Altitude);
            // Every copied text must be owned by the new project; a copy that kept the source
            // ProjectId would fail here.
            AssertOwnedBy(copy, level.HeaderText, category.HeaderText, category.DetailText, tour.HeaderText, tour.DetailText, poi.HeaderText, poi.DetailText);
            Assert.Equal("Lake tour", tour.HeaderText.En);
        }

        /// <summary>
        /// Guards against a clone that rewires source rows instead of copying them.
        /// </summary>
        private static void AssertSourceUnchanged(TalvevoDb db, SampleProject s)
        {
            var source = db.TblProjects.Single(x => x.Id == s.ProjectId);
            Assert.Equal("Sample", source.Description);
            Assert.Equal(s.MasterId, source.ProjectMasterId);
            var poi = source.Pois.Single();
            Assert.Equal(s.TourId, poi.TblJumpToTourActionSet.TourId);
            Assert.Equal(s.CategoryId, poi.TblCategories.Single().TblCategoryId);
            Assert.Equal(s.LevelId, source.Tours.Single().Level.Id);
            // Three points stay on the source; a clone that moved them would lower this count.
            Assert.Equal(3, source.Tours.Single().TblTourPoints.Count);
            // 94 is the number of texts the sample project owns; moving texts to the copy would
            // lower it.
            Assert.Equal(94, source.TblLanguages.Count);
            // The audio tag text must still belong to the source project.
            Assert.Equal(source.Id, source.BackgroundMusic.Mp3Tag.ProjectId);
        }

        [Fact]
        public void CloneProjectCopiesTheProjectUnderTheOtherMaster()
        {
            var s = SampleProject.Store();
            DbClone.CloneProject(s.ProjectId, s.OtherMasterId, "Copy");
            using (var db = new TalvevoDb())
            {
                // The other master had no project before, so exactly one must be found.
                var copy = db.TblProjects.Single(x => x.ProjectMasterId == s.OtherMasterId);
                Assert.Equal("Copy", copy.Description);
                AssertCopiedStructure(db.TblProjects.Find(s.ProjectId), copy);
                Assert.Equal("Welcome", copy.WellcomeContent.Content.En);
                Assert.Equal("Home", copy.Links.Single().Title.En);
                AssertOwnedBy(copy, copy.PlayerStaticsText.LikeLinkQuickinfo, copy.PostCardSettings.SendDisplayname, copy.Links.Single().Title, copy.Pois.Single().Metadata.Content, copy.BackgroundMusic.Mp3Tag);
                // The copy owns as many texts as the source, 94.
                Assert.Equal(94, copy.TblLanguages.Count);
                // Each route point is copied once, and the copied icon stays on the copied tour.
                Assert.Equal(db.TblTours.Find(s.TourId).TblTourPoints.Count + 1, copy.Tours.Single().TblTourPoints.Count);
                // No coordinate row may be left without a tour, e.g. an icon position copied but
                // never attached.
                Assert.Equal(0, db.TblCoordinates.Count(c => c.TourId == null));
                AssertSourceUnchanged(db, s);
            }
        }

        /// <summary>
        /// Same checks for the alternative clone path, plus the level overlay.
        /// </summary>
        [Fact]
        public void CloneProjectAltCopiesTheProjectUnderTheOtherMaster()
        {
            var s = SampleProject.Store();
            DbClone.CloneProjectAlt(s.ProjectId, s.OtherMasterId, "Copy");
            using (var db = new TalvevoDb())
            {
                var copy = db.TblProjects.Single(x => x.ProjectMasterId == s.OtherMasterId);
                Assert.Equal("Copy", copy.Description);
                AssertCopiedStructure(db.TblProjects.Find(s.ProjectId), copy);
                // A different OverlayId shows the overlay was copied, not shared.
                Assert.NotEqual(s.OverlayId, copy.Levels.Single().OverlayId);
                AssertSourceUnchanged(db, s);
            }
        }

        [Fact]
        public void CloneProjectAltCopiesALevelWithoutOverlay()
        {
            var s = SampleProject.Store();
            using (var db = new TalvevoDb())
            {
                // Cleared and saved in its own context, so the clone reads a level without an
                // overlay from the database.
                db.TblLevel.Find(s.LevelId).OverlayId = null;
                db.SaveChanges();
            }
            // Called without a description; only the overlay result is checked.
            DbClone.CloneProjectAlt(s.ProjectId, s.OtherMasterId);
            using (var db = new TalvevoDb())
            {
                Assert.Null(db.TblProjects.Single(x => x.ProjectMasterId == s.OtherMasterId).Levels.Single().OverlayId);
            }
        }

        /// <summary>
        /// A tour clone stays in its project and reuses the level, category and POI, but gets new
        /// texts, sync points and icon position.
        /// </summary>
        [Fact]
        public void CloneTourAddsASecondTourToTheProject()
        {
            var s = SampleProject.Store();
            DbClone.CloneTour(s.TourId);
            using (var db = new TalvevoDb())
            {
                var source = db.TblTours.Find(s.TourId);
                // Single also proves that exactly one new tour was made.
                var copy = db.TblTours.Single(x => x.Id != s.TourId);
                Assert.Equal(s.ProjectId, copy.ProjectId);
                Assert.NotEqual(source.HeaderText.Id, copy.HeaderText.Id);
                Assert.Equal("By the lake", copy.DetailText.En);
                Assert.Equal(s.LevelId, copy.Level.Id);
                // With the source's 3 points, the copy has 4, because its icon position is counted
                // too.
                Assert.Equal(source.TblTourPoints.Count + 1, copy.TblTourPoints.Count);
                Assert.NotEqual(source.TourIconPosition.Id, copy.TourIconPosition.Id);
                // The copied icon position points back at the copied tour.
                Assert.Equal(copy.Id, copy.TourIconPosition.TourId);
                Assert.Equal(400, copy.TblTourSyncPoints.Single().Altitude);
                Assert.Equal(s.CategoryId, copy.TblCategories.Single().TblCategoryId);
                Assert.Equal(s.PoiId, copy.TblPois.Single().TblPoiId);
                // The copy's POI link is a new join row; the source still has only its own.
                Assert.Single(source.TblPois);
            }
        }

        [Fact]
        public void ClonePoiAddsASecondPoiToTheProject()
        {
            var s = SampleProject.Store();
            // ClonePoi(-1) must neither throw nor add a row; a second copy would make Single below
            // fail.
            DbClone.ClonePoi(s.PoiId);
            DbClone.ClonePoi(-1);
            using (var db = new TalvevoDb())
            {
                var source = db.TblPois.Find(s.PoiId);
                var copy = db.TblPois.Single(x => x.Id != s.PoiId);
                Assert.Equal(s.ProjectId, copy.ProjectId);
                Assert.NotEqual(source.HeaderText.Id, copy.HeaderText.Id);
                Assert.NotEqual(source.DetailText.Id, copy.DetailText.Id);
                AssertOwnedBy(db.TblProjects.Find(s.ProjectId), copy.HeaderText, copy.DetailText, copy.Metadata.Content);
                Assert.Equal(s.LevelId, copy.Level.Id);
                Assert.NotEqual(source.Metadata.Id, copy.Metadata.Id);
                Assert.NotEqual(source.Metadata.Content.Id, copy.Metadata.Content.Id);
                Assert.Equal("A boat", copy.Metadata.Content.En);
                // The image row is shared, while the content row and its text are new.
                Assert.Same(source.Metadata.Image, copy.Metadata.Image);
                Assert.NotEqual(source.TblJumpToTourActionSet.Id, copy.TblJumpToTourActionSet.Id);
                Assert.Equal(s.TourId, copy.TblJumpToTourActionSet.TourId);
                // The jump time of 1500 ms is carried over.
                Assert.Equal(1500, copy.TblJumpToTourActionSet.Millisecond);
                Assert.Equal(s.CategoryId, copy.TblCategories.Single().TblCategoryId);
                // The copy gets its own join row to the same tour, with the same 250 range.
                Assert.Equal(250, copy.TblTours.Single(x => x.TblTourId == s.TourId).PoiVisibilityRangeTour);
                Assert.Equal(s.CategoryId, source.TblCategories.Single().TblCategoryId);
                Assert.Equal(s.TourId, source.TblTours.Single().TblTourId);
                // The category now lists two POIs, the source and the copy, each through its own
                // join row.
                Assert.Equal(2, db.TblCategories.Find(s.CategoryId).Pois.Count);
            }
        }

        [Fact]
        public void CloneProjectOfAnUnknownIdFailsAtItsFirstStep()
        {
            SampleProject.Store();
            // Assert.Throws requires exactly Exception, not a subclass, and the message must
            // match.
            var e = Assert.Throws<Exception>(() => DbClone.CloneProject(999, 1));
            Assert.Equal("Projekt Instanz erzeugen fehlgeschlagen", e.Message);
            using (var db = new TalvevoDb())
            {
                // Still one project, so the failed clone left no partial project row.
                Assert.Equal(1, db.TblProjects.Count());
            }
        }
    }
}
