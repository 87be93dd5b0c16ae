/*
 * Integer rectangle given by its top-left corner, width and height.
 */
using System;

namespace ObriTia.ImageHandling.Primitives
{
    public struct Rectangle
    {
        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Orders the corners first, so (5, 2) and (1, 8) give X 1, Y 2, width 4 and height 6.
        /// </summary>
        public Rectangle(Point point1, Point point2)
        {
            X = Math.Min(point1.X, point2.X);
            Y = Math.Min(point1.Y, point2.Y); 
            Width = Math.Max(point1.X, point2.X) - X;
            Height = Math.Max(point1.Y, point2.Y) - Y;
        }

        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
