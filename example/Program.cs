/*
 * Builds one project graph in memory, with a level, a category, a tour of three route points and a
 * POI, and saves it with two SaveChanges calls. It then prints the player texts, languages,
 * postcard, POI content and map box for the chosen language. Next it prints the project's CSS,
 * adds a second project master, and runs the project, tour and POI clones before reading the
 * results back. Each database step opens its own short-lived TalvevoDb, so later steps reach the
 * rows only through the ids kept from earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Database;
using Database.Enums;
using Database.Helper;
using Database.Helper.StyleGenerator;
using Exchange.Enums;
using Exchange.Export;

// Stores a small project in the database, then shows what the library makes of it for the
// player in the given language: dotnet run --project example -- [language] [default language]
var language = args.Length > 0 ? args[0] : "de";
// Every resolving call below receives both codes, so a text missing in the first language can come
// from this one.
var defaultLanguage = args.Length > 1 ? args[1] : "en";

// Each text names its project, so it can only be saved once the project has an Id; see the first
// SaveChanges.
TblLanguage Text(TblProject p, string de, string en) =>
    new TblLanguage { De = de, En = en, TblProject = p, ContentType = EnumLanguageContentType.Text, Description = "EXAMPLE" };
// Both links derive from one base name, e.g. "trip" gives "trip_high.jpg" and "trip_low.jpg".
TblImage Image(string name) => new TblImage { ImageHigh = name + "_high.jpg", ImageLow = name + "_low.jpg" };

// The same list feeds the tour's stored points and the distance and box calculations, which read
// it in memory rather than from the database.
var points = new List<ExVector> { new ExVector { Lat = 47.55, Lon = 9.68 }, new ExVector { Lat = 47.60, Lon = 9.75 }, new ExVector { Lat = 47.66, Lon = 9.80 } };
// Declared outside the using block so their Ids stay readable after the context is disposed, for
// the CSS and clone steps.
TblProject project;
TblTour tour;
TblPoi poi;
using (var db = new TalvevoDb())
{
    // The master and the built-in font are new objects, so Add below inserts them together with
    // the project.
    project = new TblProject
    {
        Description = "Lake Constance",
        ProjectMaster = new TblProjectMaster { Name = "Example master" },
        FontFamily = new TblFontFamily { Name = "Arial", IsBuildInWebFont = true }
    };
    // ProjectColors is never null here because the TblProject constructor creates it; this value
    // uses the eight-digit form with alpha, the other two the six-digit form.
    project.ProjectColors.MainColor = "#FF0055AA";
    project.ProjectColors.FontColor = "#222222";
    project.ProjectColors.BackgroundColor = "#FFFFFF";
    db.TblProjects.Add(project);
    // This save must come first: it gives the project the Id that every text created below stores
    // as its ProjectId.
    db.SaveChanges();

    // Built from the saved project and stored by the second SaveChanges.
    project.PlayerStaticsText = DbLanguage.GetDefaultStaticText(project);
    project.PostCardSettings = DbLanguage.GetDefaultPostcard(project);
    // The high link of this image is what the postcard line prints.
    project.PostCardSettings.PostcardImage = Image("postcard");
    // One level shared by the tour and the POI.
    var level = new TblLevel { Description = "Lake", TblProject = project, HeaderText = Text(project, "See", "Lake") };
    // The category is linked to both the tour and the POI through join rows, not through a direct
    // reference.
    var category = new TblCategory { Description = "Harbours", TblProject = project, Image = Image("harbour"), HeaderText = Text(project, "Häfen", "Harbours") };
    tour = new TblTour { Description = "Boat trip", TblProject = project, Level = level, OverviewImage = Image("trip"), ImageMapVideo = Image("tripvideo"), HeaderText = Text(project, "Bootsfahrt", "Boat trip"), DetailText = Text(project, "Über den See", "Across the lake") };
    // Each point is wrapped in its own coordinate row on the tour.
    foreach (var point in points)
        tour.TblTourPoints.Add(new TblCoordinates { Vector = point });
    // Join row tying the tour to the category.
    tour.TblCategories.Add(new TblTourCategory { TblCategory = category });
    // The POI's Metadata is an ImageFree content item with an image and a caption text.
    poi = new TblPoi
    {
        Description = "Harbour", TblProject = project, Level = level, OverviewImage = Image("poi"), ImageMapVideo = Image("poivideo"),
        HeaderText = Text(project, "Hafen", "Harbour"), DetailText = Text(project, "Der alte Hafen", "The old harbour"),
        Metadata = new TblContent { ContentType = EnumContentType.ImageFree, Image = Image("harbour_photo"), Content = Text(project, "Hafeneinfahrt", "Harbour entrance") }
    };
    poi.TblCategories.Add(new TblPoiCategory { TblCategory = category });
    // This join row is the only link from the POI to the tour; 500 is its visibility range on that
    // tour.
    poi.TblTours.Add(new TblTourPoi { TblTour = tour, PoiVisibilityRangeTour = 500 });
    // Adding the POI is enough: EF also adds every untracked object reachable from it, so the
    // level, category, tour, images and texts are inserted too.
    db.TblPois.Add(poi);
    // The second save writes those rows and gives the tour and the POI their Ids, which the next
    // line prints.
    db.SaveChanges();
    Console.WriteLine($"Stored project {project.Id} with tour {tour.Id} and POI {poi.Id}.");

    try
    {
        // Resolved in the requested language, with defaultLanguage as the fallback.
        var texts = DbLanguage.GetStaticTextPlayer(project.PlayerStaticsText, language, defaultLanguage);
        Console.WriteLine($"Player texts ({language}, else {defaultLanguage}): {texts.LabelTours} | {texts.LabelPois} | {texts.TooltipShare} | {texts.TooltipClose}");
        // The second argument is a semicolon-separated list of codes; each result pairs an IsoCode
        // with a DisplayName.
        var languages = DbLanguage.GetSupportedLanguages(project.PlayerStaticsText.LanguageText, "de;en;fr;it");
        Console.WriteLine("Languages: " + string.Join(", ", languages.Select(l => $"{l.IsoCode} = {l.DisplayName}")));
        var card = DbPostcard.GetPlayerPostcard(project.PostCardSettings, language, defaultLanguage);
        Console.WriteLine($"Postcard: {card.TitleDisplayname} | {card.FromMailDisplayname} | {card.SendDisplayname} | image {card.PostcardImage.Heigh}");
        var content = DbContent.GetContent(poi.Metadata, language, defaultLanguage);
        Console.WriteLine($"POI content: {content.ContentType} {content.Content} \"{content.AdditionalContent}\"");
        // The rectangle is built from the three points, then turned into a box with two corners.
        var box = DbGeo.GetBoundingBox(DbGeo.GetRechtangelBox(points));
        // Distance is printed with two decimals.
        Console.WriteLine($"Tour length: {DbGeo.Distance(points):F2} km, box ({box.LeftTop.Lat}, {box.LeftTop.Lon}) - ({box.RightBotton.Lat}, {box.RightBotton.Lon})");
    }
    catch (NotSupportedException)
    {
        // The library falls back to the default language, and fails when that is unknown too.
        Console.Error.WriteLine($"Neither \"{language}\" nor \"{defaultLanguage}\" is a supported language code.");
        // The using block still disposes the context before the program exits with code 1.
        return 1;
    }
}

Console.WriteLine("Project CSS:");
// Needs only the project Id and runs after the first context is closed.
Console.WriteLine(StyleGenerator.CreateProjectCss(project.Id));

// The second master is saved in its own context, so it has an Id before CloneProject uses it.
var other = new TblProjectMaster { Name = "Other master" };
using (var db = new TalvevoDb())
{
    db.TblProjectsMasters.Add(other);
    db.SaveChanges();
}
// Copies the whole project under the other master with a new description.
DbClone.CloneProject(project.Id, other.Id, "Lake Constance (copy)");
// The tour and POI copies stay in the source project, which is why the last line lists two of each
// there.
DbClone.CloneTour(tour.Id);
DbClone.ClonePoi(poi.Id);
// A fresh context reads the rows the clone methods wrote, not objects cached from earlier
// contexts.
using (var db = new TalvevoDb())
{
    // Single throws unless exactly one project belongs to the new master; each run creates its own
    // master, so one copy is expected.
    var copy = db.TblProjects.Single(x => x.ProjectMasterId == other.Id);
    Console.WriteLine($"CloneProject made project {copy.Id} \"{copy.Description}\" with tours {string.Join(", ", copy.Tours.Select(t => t.Id))} and POIs {string.Join(", ", copy.Pois.Select(p => p.Id))}");
    var source = db.TblProjects.Find(project.Id);
    // For each tour, prints its Id and point count; for each POI, prints its Id and its header in
    // the requested language.
    Console.WriteLine($"CloneTour and ClonePoi: project {source.Id} now has tours {string.Join(", ", source.Tours.Select(t => $"{t.Id} ({t.TblTourPoints.Count} points)"))} and POIs {string.Join(", ", source.Pois.Select(p => $"{p.Id} ({DbLanguage.GetContent(p.HeaderText, language, defaultLanguage)})"))}");
}
// Exit code 0 means every step ran.
return 0;
