/*
 * Each call returns only the increment for one touch event, which the caller appends to its
 * matrix. Mode decides which parts apply: None gives identity, PanOnly pans with one finger and
 * ignores two, the scale modes scale about the pivot with two fingers, and the rotate modes also
 * turn about it. For example in ScaleRotate with pivot (0, 0), a finger moving from (100, 0) to
 * (0, 200) gives a quarter turn followed by a scale of 2.
 */
using System;
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    /// <summary>
    /// Turns finger movements into transform increments according to <see cref="Mode"/>: one
    /// finger pans (and rotates in ScaleDualRotate), two fingers scale and rotate about the
    /// finger that stays put.
    /// </summary>
    internal class TouchManipulationManager
    {
        public TouchManipulationMode Mode { get; set; }

        public SKMatrix OneFingerManipulate(SKPoint prevPoint, SKPoint newPoint, SKPoint pivotPoint)
        {
            if (Mode == TouchManipulationMode.None)
            {
                return SKMatrix.CreateIdentity();
            }

            SKMatrix touchMatrix = SKMatrix.CreateIdentity();
            SKPoint delta = newPoint - prevPoint;

            if (Mode == TouchManipulationMode.ScaleDualRotate)
            {
                SKPoint oldVector = prevPoint - pivotPoint;
                SKPoint newVector = newPoint - pivotPoint;

                // No rotation when the finger is too close to the centre.
                if (Magnitude(newVector) > 25 && Magnitude(oldVector) > 25)
                {
                    // Rotation about the pivot follows the finger's angle change; the translation
                    // then keeps only the radial part of the move: pivot (0, 0), finger from (100,
                    // 0) to (0, 150) gives a quarter turn and delta (0, 50).
                    float angle = (float)(Math.Atan2(newVector.Y, newVector.X) - Math.Atan2(oldVector.Y, oldVector.X));
                    touchMatrix = SKMatrix.CreateRotation(angle, pivotPoint.X, pivotPoint.Y);

                    float magnitudeRatio = Magnitude(oldVector) / Magnitude(newVector);
                    oldVector.X = magnitudeRatio * newVector.X;
                    oldVector.Y = magnitudeRatio * newVector.Y;
                    delta = newVector - oldVector;
                }
            }

            // Rotation comes first, then the translation.
            return touchMatrix.PostConcat(SKMatrix.CreateTranslation(delta.X, delta.Y));
        }

        public SKMatrix TwoFingerManipulate(SKPoint prevPoint, SKPoint newPoint, SKPoint pivotPoint)
        {
            SKMatrix touchMatrix = SKMatrix.CreateIdentity();
            SKPoint oldVector = prevPoint - pivotPoint;
            SKPoint newVector = newPoint - pivotPoint;

            if (Mode == TouchManipulationMode.ScaleRotate || Mode == TouchManipulationMode.ScaleDualRotate)
            {
                float angle = (float)(Math.Atan2(newVector.Y, newVector.X) - Math.Atan2(oldVector.Y, oldVector.X));
                touchMatrix = SKMatrix.CreateRotation(angle, pivotPoint.X, pivotPoint.Y);

                float magnitudeRatio = Magnitude(oldVector) / Magnitude(newVector);
                oldVector.X = magnitudeRatio * newVector.X;
                oldVector.Y = magnitudeRatio * newVector.Y;
            }

            float scaleX = 1;
            float scaleY = 1;
            if (Mode == TouchManipulationMode.AnisotropicScale)
            {
                // Per-axis ratio: (50, 100) to (100, 100) gives 2 by 1; a zero component of the
                // old vector makes a non-finite factor.
                scaleX = newVector.X / oldVector.X;
                scaleY = newVector.Y / oldVector.Y;
            }
            else if (Mode == TouchManipulationMode.IsotropicScale || Mode == TouchManipulationMode.ScaleRotate ||
                     Mode == TouchManipulationMode.ScaleDualRotate)
            {
                scaleX = scaleY = Magnitude(newVector) / Magnitude(oldVector);
            }

            // Non-finite factors, e.g. when the previous point lies on the pivot, skip the scale
            // and leave only any rotation.
            if (Mode != TouchManipulationMode.None && Mode != TouchManipulationMode.PanOnly &&
                float.IsFinite(scaleX) && float.IsFinite(scaleY))
            {
                // Scaling about the pivot keeps the finger that stayed still at the same place.
                touchMatrix = touchMatrix.PostConcat(SKMatrix.CreateScale(scaleX, scaleY, pivotPoint.X, pivotPoint.Y));
            }

            return touchMatrix;
        }

        private static float Magnitude(SKPoint point)
        {
            return (float)Math.Sqrt(point.X * point.X + point.Y * point.Y);
        }
    }
}
