/*
 * Integer 2D point with value equality, whose matching Equals and GetHashCode let it serve as a
 * dictionary or set key.
 */
using System;

namespace ObriTia.ImageHandling.Primitives
{
    public struct Point : IEquatable<Point>
    {
        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets X * 397 wrap on overflow instead of throwing in a checked build.
                return (X * 397) ^ Y;
            }
        }

        public bool Equals(Point other)
        {
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            if (obj is Point point)
            {
                return Equals(point);
            }

            return false;
        }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public Point(double x, double y)
        {
            // Casting truncates toward zero, so (2.9, -1.7) becomes (2, -1).
            X = (int)x;
            Y = (int)y;
        }

        public int X { get; set; }
        public int Y { get; set; }
    }
}
