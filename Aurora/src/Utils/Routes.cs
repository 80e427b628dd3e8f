/*
 * Rounds the corners of a polyline: each interior corner is replaced by two points cut back along
 * its segments, and an arc is recorded for the turn. The outputs are the new points, keeping the
 * first and last, and for each arc its bounding square with a start angle and sweep in clockwise
 * degrees, as Graphics.DrawArc takes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Aurora.Utils
{
    public class Routes
    {
        public static void GetRoundedRoute(Point[] points, uint arc_radius, out Point[] rounded_points,
                                           out List<KeyValuePair<RectangleF, KeyValuePair<float, float>>> rounded_arcs)
        {
            // The list is created before the early return, so a route of fewer than two points
            // still yields an empty list.
            rounded_arcs = new List<KeyValuePair<RectangleF, KeyValuePair<float, float>>>();

            // With no segment both outputs are empty, so a lone point is dropped.
            if (points.Length < 2)
            {
                rounded_points = new Point[0];
                return;
            }

            List<Point> new_points = new List<Point>();
            new_points.Add(points[0]);

            for (int i = 2; i < points.Length; i++)
            {
                // The corner is points[i - 1]. The radius is capped at half of each adjoining
                // segment so neighbouring cuts cannot overlap, then truncated: arc_radius 10 with
                // segments 30 and 8 long gives 4, and any segment under 2 long gives 0.
                uint radius = (uint)Math.Min(arc_radius, Math.Min(Distances.EuclidianDistance(points[i - 2], points[i - 1]) / 2.0, Distances.EuclidianDistance(points[i - 1], points[i]) / 2.0));
                // A zero radius means a degenerate corner, such as duplicate points. The corner
                // point is dropped, and the same index is checked again.
                if (radius == 0)
                {
                    // This works on a copy, so the caller's array is left as is.
                    List<Point> new_pts = new List<Point>(points);
                    new_pts.RemoveAt(i - 1);
                    points = new_pts.ToArray();

                    i--;
                    continue;
                }

                {
                    double dist = ((points[i - 1].X - points[i].X) * (points[i - 1].X - points[i].X)) + ((points[i - 1].Y - points[i].Y) * (points[i - 1].Y - points[i].Y));
                    if (dist < radius * radius * 4)
                        radius = (uint)(Math.Sqrt(dist) / 2);
                }

                // Drawing the line from P1 to P2
                Line line2D = new Line(points[i - 2], points[i - 1]);
                float x1, y1;
                // A is the point radius back from P2 toward P1. A slanted step uses Line's M and B
                // as y = M·x + B, and r/√(1+M²) is the x part of a length r: with M = 1 and r =
                // 10, x moves about 7.07.
                if (line2D.IsVertical) // Vertical line
                {
                    x1 = line2D.Destination.X;
                    y1 = (line2D.Destination.Y > line2D.Origin.Y) ? line2D.Destination.Y - radius : line2D.Destination.Y + radius;
                }
                else if (line2D.IsHorizontal) // Horizontal line
                {
                    x1 = (line2D.Destination.X > line2D.Origin.X) ? line2D.Destination.X - radius : line2D.Destination.X + radius;
                    y1 = line2D.Destination.Y;
                }
                else
                {
                    x1 = (line2D.Destination.X > line2D.Origin.X) ? line2D.Destination.X - (float)Math.Sqrt((radius * radius) / (1 + (line2D.M * line2D.M))) : line2D.Destination.X + (float)Math.Sqrt((radius * radius) / (1 + (line2D.M * line2D.M)));
                    y1 = (float)((line2D.M * x1) + line2D.B);
                }
                PointF A = new PointF(x1, y1);

                // Drawing the line from P3 to P2
                Line line2D_prime = new Line(points[i], points[i - 1]);
                if (line2D_prime.IsVertical) // Vertical line
                {
                    x1 = line2D_prime.Destination.X;
                    y1 = (line2D_prime.Destination.Y > line2D_prime.Origin.Y) ? line2D_prime.Destination.Y - radius : line2D_prime.Destination.Y + radius;
                }
                else if (line2D_prime.IsHorizontal) // Horizontal line
                {
                    x1 = (line2D_prime.Destination.X > line2D_prime.Origin.X) ? line2D_prime.Destination.X - radius : line2D_prime.Destination.X + radius;
                    y1 = line2D_prime.Destination.Y;
                }
                else
                {
                    x1 = (line2D_prime.Destination.X > line2D_prime.Origin.X) ? line2D_prime.Destination.X - (float)Math.Sqrt((radius * radius) / (1 + (line2D_prime.M * line2D_prime.M))) : line2D_prime.Destination.X + (float)Math.Sqrt((radius * radius) / (1 + (line2D_prime.M * line2D_prime.M)));
                    y1 = (float)((line2D_prime.M * x1) + line2D_prime.B);
                }
                PointF A_prime = new PointF(x1, y1);

                // Truncated to integers here, while the float values still drive the arc.
                new_points.Add(new Point((int)A.X, (int)A.Y));
                new_points.Add(new Point((int)A_prime.X, (int)A_prime.Y));

                // Drawing the round corner

                // Determining the midpoint position of the arc
                PointF middle = (A.X == points[i - 1].X) ? new PointF(A_prime.X, A.Y) : new PointF(A.X, A_prime.Y);

                // Find out radius
                double d = Math.Sqrt((middle.X - A.X) * (middle.X - A.X) + (middle.Y - A.Y) * (middle.Y - A.Y));
                // The arc centre, middle, is a corner of the box spanned by A and A', picked by
                // whether A shares P2's x, and d is its distance to A. For P1 (0,0), P2 (0,100),
                // P3 (50,100) and r 10: A is (0,90), A' is (10,100), middle is (10,90) and d is
                // 10. A zero d removes the two points just added and records no arc.
                if (d == 0)
                {
                    new_points.RemoveRange(new_points.Count - 2, 2);
                    continue;
                }

                // top-left
                RectangleF r = new RectangleF((float)(middle.X - d), (float)(middle.Y - d), (float)(2 * d), (float)(2 * d));
                
                // Determing the start and sweep angle
                A.X = (float)((A.X - middle.X) / d);
                A.Y = (float)((middle.Y - A.Y) / d);

                A_prime.X = (float)((A_prime.X - middle.X) / d);
                A_prime.Y = (float)((middle.Y - A_prime.Y) / d);

                // Acos of the unit x gives 0 to 180; points above the centre become 360 minus
                // that, matching clockwise screen angles. In the example A gives 180 and A' gives
                // 90.
                double start = Math.Acos(A.X) * 180 / Math.PI;
                if (A.Y > 0) // in quadrant 1 or 2
                    start = 360 - start;


                double end = Math.Acos(A_prime.X) * 180 / Math.PI;
                if (A_prime.Y > 0) // in quadrant 1 or 2
                    end = 360 - end;

                float sweep = (float)Math.Abs(start - end);
                // The shorter arc is kept: below 180 it starts at the smaller angle, otherwise it
                // wraps past 0 and starts at the larger. The example gives start 90 and sweep 90;
                // angles 315 and 45 give start 315 and sweep 90.
                rounded_arcs.Add(new KeyValuePair<RectangleF, KeyValuePair<float, float>>(r, new KeyValuePair<float, float>((sweep < 180) ? (float)Math.Min(start,end) : (float)Math.Max(start,end) , (sweep < 180) ? sweep : 360 - sweep)));
            }

            new_points.Add(points[points.Length - 1]);
            rounded_points = new_points.ToArray();
        }
    }
}
