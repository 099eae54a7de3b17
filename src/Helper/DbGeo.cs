/*
 * Geographic helpers: summing great-circle distances along a coordinate path in kilometres, and
 * building or copying a latitude/longitude bounding rectangle. The path length adds up the
 * distances between consecutive points, each found with the spherical law of cosines after
 * converting degrees to radians.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Exchange.Export;

namespace Database.Helper
{
    public static class DbGeo
    {

        public static double Distance(List<ExVector> coordinates)
        {
            double distance = 0;
            // Starting at index 1 pairs each point with its predecessor, so fewer than two points
            // give 0.
            for (var i = 1; i < coordinates.Count; i++)
            {
                var segment = Distance(coordinates[i-1], coordinates[i]);
                // Acos returns NaN when rounding pushes its argument slightly above 1, as can
                // happen for identical points; such segments are skipped so they cannot turn the
                // whole sum into NaN.
                if (!double.IsNaN(segment))
                    distance += segment;
            }
            return distance;
        }

        public static double Distance(ExVector v1, ExVector v2)
        {
            var theta = v1.Lon - v2.Lon;
            var dist = Math.Sin(Deg2Rad(v1.Lat)) * Math.Sin(Deg2Rad(v2.Lat)) + Math.Cos(Deg2Rad(v1.Lat)) * Math.Cos(Deg2Rad(v2.Lat)) * Math.Cos(Deg2Rad(theta));
            dist = Math.Acos(dist);
            dist = Rad2Deg(dist);
            // Degrees of arc times 60 give nautical miles, times 1.1515 statute miles, and times
            // 1.609344 kilometres, so one degree is about 111.2 km.
            return dist * 60 * 1.1515 * 1.609344;

        }
        private static double Rad2Deg(double rad)
        {
            return (rad / Math.PI) * 180.0;
        }
        private static double Deg2Rad(double deg)
        {
            return deg * Math.PI / 180.0;
        }



        public static ExBoundingBox GetBoundingBox(TblRectangle dbRectangle)
        {
            if (dbRectangle == null)
                return null;
            return new ExBoundingBox()
            {
                LeftTop = dbRectangle.LeftTop,
                RightBotton = dbRectangle.RightBotton
            };
        }

        public static TblRectangle GetRechtangelBox(List<ExVector> coordinates)
        {
            // A null or empty list yields null, because Min and Max would throw on an empty
            // sequence.
            if (coordinates == null || coordinates.Count == 0)
                return null;
            var minLat = coordinates.Min(e => e.Lat);
            var minLon = coordinates.Min(e => e.Lon);

            var maxLat = coordinates.Max(e => e.Lat);
            var maxLon = coordinates.Max(e => e.Lon);



            // LeftTop takes the smallest longitude with the largest latitude, and RightBotton the
            // opposite. For example, (lat 10, lon 5) and (lat 20, lon 8) give LeftTop (20, 5) and
            // RightBotton (10, 8).
            return new TblRectangle
            {
                LeftTop = new ExVector()
                {
                    Lon = minLon,
                    Lat = maxLat
                },
                RightBotton = new ExVector()
                {
                    Lon = maxLon,
                    Lat = minLat,
                }
            };
        }

    }
}
