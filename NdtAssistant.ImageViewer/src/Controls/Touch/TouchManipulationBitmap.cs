/*
 * Keeps one image's placement as a matrix built up from finger movements: ProcessTouchEvent
 * records each finger under its id, and every move or release turns the tracked fingers into a
 * transform increment through TouchManager and appends it to Matrix. Each change to Matrix raises
 * PropertyChanged so a view can repaint, and Paint draws the image through the current matrix.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SkiaSharp;

namespace BrariTia.NdtAssistant.ImageViewer.Controls.Touch
{
    /// <summary>
    /// An image drawn through <see cref="Matrix"/>, which the fingers touching it change as
    /// <see cref="TouchManager"/> decides.
    /// </summary>
    internal class TouchManipulationBitmap : INotifyPropertyChanged
    {
        private readonly SKImage _image;
        private readonly Dictionary<long, TouchManipulationInfo> _touches = new Dictionary<long, TouchManipulationInfo>();
        /// <summary>
        /// Identity draws the image at the canvas origin, one canvas unit per pixel.
        /// </summary>
        private SKMatrix _matrix = SKMatrix.CreateIdentity();

        public TouchManipulationBitmap(SKImage image)
        {
            _image = image;
            TouchManager = new TouchManipulationManager { Mode = TouchManipulationMode.ScaleRotate };
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public TouchManipulationManager TouchManager { get; }

        public SKMatrix Matrix
        {
            get => _matrix;
            set
            {
                _matrix = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The uniform scale of <see cref="Matrix"/>; setting it keeps the translation.
        /// </summary>
        public float ScaleFactor
        {
            get => _matrix.ScaleX;
            set
            {
                var matrix = _matrix;
                // Only the scale entries change, so for an unrotated matrix the image's top-left
                // corner stays put: at scale 2 and translation (10, 20), a new scale of 3 grows
                // the image from (10, 20).
                matrix.ScaleX = value;
                matrix.ScaleY = value;
                Matrix = matrix;
            }
        }

        public void Paint(SKCanvas canvas)
        {
            canvas.Save();
            // Save and Restore keep this matrix from affecting whatever is drawn on the canvas
            // afterwards.
            canvas.Concat(ref _matrix);
            canvas.DrawImage(_image, 0, 0);
            canvas.Restore();
        }

        /// <summary>
        /// True if the location falls on the image as it is drawn.
        /// </summary>
        public bool HitTest(SKPoint location)
        {
            if (Matrix.TryInvert(out SKMatrix inverse))
            {
                // The inverse takes a canvas point back to image pixels: with scale 2 and
                // translation (100, 0), (150, 40) maps to (25, 20), inside a 100 by 100 image. A
                // matrix without an inverse, such as scale 0, hits nothing.
                return new SKRect(0, 0, _image.Width, _image.Height).Contains(inverse.MapPoint(location));
            }

            return false;
        }

        public void ProcessTouchEvent(long id, TouchActionType type, SKPoint location)
        {
            switch (type)
            {
                case TouchActionType.Pressed:
                    _touches[id] = new TouchManipulationInfo { PreviousPoint = location, NewPoint = location };
                    break;
                // Moves and releases of an id that was never pressed fall through and are ignored.
                // PreviousPoint catches up only after Manipulate, so each event applies just the
                // movement since the last one.
                case TouchActionType.Moved when _touches.TryGetValue(id, out var info):
                    info.NewPoint = location;
                    Manipulate();
                    info.PreviousPoint = info.NewPoint;
                    break;
                case TouchActionType.Released when _touches.TryGetValue(id, out var info):
                    info.NewPoint = location;
                    Manipulate();
                    _touches.Remove(id);
                    break;
                // A cancelled finger is dropped without applying its last position.
                case TouchActionType.Cancelled:
                    _touches.Remove(id);
                    break;
            }
        }

        private void Manipulate()
        {
            // Only the first two tracked fingers count; any further ones are ignored.
            var infos = _touches.Values.ToArray();
            SKMatrix touchMatrix = SKMatrix.CreateIdentity();

            if (infos.Length == 1)
            {
                // The pivot is the image centre on the canvas; a 200 by 100 image under identity
                // gives (100, 50).
                SKPoint pivotPoint = Matrix.MapPoint(_image.Width / 2f, _image.Height / 2f);
                touchMatrix = TouchManager.OneFingerManipulate(infos[0].PreviousPoint, infos[0].NewPoint, pivotPoint);
            }
            else if (infos.Length >= 2)
            {
                // The finger that did not move is the pivot.
                int pivotIndex = infos[0].NewPoint == infos[0].PreviousPoint ? 0 : 1;
                touchMatrix = TouchManager.TwoFingerManipulate(infos[1 - pivotIndex].PreviousPoint,
                    infos[1 - pivotIndex].NewPoint, infos[pivotIndex].NewPoint);
            }

            // PostConcat applies the increment after the existing transform, so it acts in canvas
            // coordinates, where the touch points lie.
            Matrix = Matrix.PostConcat(touchMatrix);
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private class TouchManipulationInfo
        {
            public SKPoint PreviousPoint { get; set; }

            public SKPoint NewPoint { get; set; }
        }
    }
}
