/*
 * Checks the DbGeo distance and box helpers on plain latitude/longitude vectors built by V.
 * Distance works on two points or on a path summed segment by segment, and the box helpers span a
 * list of points.
 */
using System.Collections.Generic;
using Database.Helper;
using Exchange.Export;
using Xunit;

namespace Database.Tests
{
    public class GeoTests
    {
        private static ExVector V(double lat, double lon) => new ExVector { Lat = lat, Lon = lon };

        [Fact]
        public void DistanceSumsThePathAndSkipsRepeatedPoints()
        {
            // One degree of latitude comes to about 111.2, so the result is in kilometres.
            Assert.Equal(111.2, DbGeo.Distance(V(47, 9), V(48, 9)), 1);
            // A repeated point at 12° gives NaN through rounding, and the path skips that segment.
            Assert.True(double.IsNaN(DbGeo.Distance(V(12, 9), V(12, 9))));
            var path = new List<ExVector> { V(11, 9), V(12, 9), V(12, 9), V(13, 9) };
            // The path 11° to 12° to 12° to 13° has two one-degree segments, 2 × 111.2 = 222.4;
            // the repeated point adds nothing. A single point gives 0.
            Assert.Equal(222.4, DbGeo.Distance(path), 1);
            Assert.Equal(0, DbGeo.Distance(new List<ExVector> { V(47, 9) }));
        }

        [Fact]
        public void RectangleBoxSpansThePoints()
        {
            // LeftTop takes the largest latitude and smallest longitude, and RightBotton the
            // opposite: (10,5) and (12,3) give (12,3) and (10,5). An empty list gives null.
            var box = DbGeo.GetRechtangelBox(new List<ExVector> { V(10, 5), V(12, 3) });
            Assert.Equal(12, box.LeftTop.Lat);
            Assert.Equal(3, box.LeftTop.Lon);
            Assert.Equal(10, box.RightBotton.Lat);
            Assert.Equal(5, box.RightBotton.Lon);
            Assert.Null(DbGeo.GetRechtangelBox(new List<ExVector>()));

            // The bounding box reuses the rectangle's own vector objects and does not copy them.
            var bounds = DbGeo.GetBoundingBox(box);
            Assert.Same(box.LeftTop, bounds.LeftTop);
            Assert.Same(box.RightBotton, bounds.RightBotton);
            Assert.Null(DbGeo.GetBoundingBox(null));
        }
    }
}
