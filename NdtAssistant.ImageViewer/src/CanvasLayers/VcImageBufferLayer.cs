/*
 * Shows an image buffer as a bitmap layer that can be panned and zoomed by touch. Setting
 * ImageBuffer wraps the buffer in a SkiaVcBufferWrapper, rebuilds the TouchManipulationBitmap
 * around its SkImage and asks for centering. The bitmap reports matrix changes through
 * PropertyChanged, and these are mirrored into the bindable Matrix property; writing Matrix pushes
 * the value back into the bitmap. Paint draws only while a RenderLock is bound and acquired.
 * Before drawing, it keeps the zoom at or above fit-to-canvas, clamps the pan to the canvas, and
 * centers once after each new buffer.
 */
using System;
using System.ComponentModel;
using SkiaSharp;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch;
using BrariTia.NdtAssistant.ImageViewer.Controls.Touch.Contracts;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.ImageViewer.CanvasLayers
{
    public class VcImageBufferLayer : BindableObject, ITouchablePaintable, IDisposable
    {
        /// <summary>
        /// Shared 1x1 placeholder used while no image is set. It is compared by reference, and
        /// every dispose path here skips it.
        /// </summary>
        private static readonly SkiaVcBufferWrapper<uint> NullBuffer =
            new SkiaVcBufferWrapper<uint>(new VCImageBuffer<uint>(1, 1));

        /// <summary>
        /// Until a RenderLock is bound, Paint returns at once and draws nothing.
        /// </summary>
        public static readonly BindableProperty RenderLockProperty = BindableProperty.Create(nameof(RenderLock), typeof(RenderLock), typeof(VcImageBufferLayer), null, BindingMode.TwoWay, null, (i, _, nv) =>
        {
            VcImageBufferLayer layer = (VcImageBufferLayer)i;
            layer._renderLock = (RenderLock)nv;
        });

        /// <summary>
        /// Every change is routed to OnImageBufferSet, which swaps the wrapper and the bitmap under
        /// _bitmapLock.
        /// </summary>
        public static readonly BindableProperty ImageBufferProperty = BindableProperty.Create(nameof(ImageBuffer), typeof(IVCImageBuffer<uint>), typeof(VcImageBufferLayer), null, BindingMode.TwoWay, null, (i, ov, nv) =>
        {
            VcImageBufferLayer layer = (VcImageBufferLayer)i;
            layer.OnImageBufferSet((IVCImageBuffer<uint>)ov, (IVCImageBuffer<uint>)nv);
        });

        public static readonly BindableProperty MatrixProperty = BindableProperty.Create(nameof(Matrix), typeof(SKMatrix), typeof(VcImageBufferLayer), null, BindingMode.TwoWay, null,
            (BindableObject instance, object oldValue, object newValue) =>
            {
                VcImageBufferLayer layer = (VcImageBufferLayer)instance;
                layer._bitmap.Matrix = (SKMatrix)newValue;
            });

        /// <summary>
        /// Serializes buffer replacement in OnImageBufferSet.
        /// </summary>
        private readonly object _bitmapLock = new object();
        private SkiaVcBufferWrapper<uint> _buffer = NullBuffer;
        private RenderLock _renderLock;
        private TouchManipulationBitmap _bitmap;
        /// <summary>
        /// Set when a real buffer is installed and cleared by CenterIfRequired. Centering waits for
        /// Paint because the canvas size is only known there.
        /// </summary>
        private bool _requestCenteringFlag;

        public VcImageBufferLayer()
        {
            // Starts with a bitmap built around the placeholder image. Its initial matrix is
            // pushed into Matrix so bound values begin in sync.
            this._bitmap = new TouchManipulationBitmap(this._buffer.SkImage);
            this._bitmap.PropertyChanged += SynchronizeMatrix;
            this.SynchronizeMatrix(this._bitmap);
        }

        public RenderLock RenderLock
        {
            get => (RenderLock)this.GetValue(RenderLockProperty);
            set => this.SetValue(RenderLockProperty, value);
        }

        public IVCImageBuffer<uint> ImageBuffer
        {
            get => (IVCImageBuffer<uint>)this.GetValue(ImageBufferProperty);
            set => this.SetValue(ImageBufferProperty, value);
        }

        public SKMatrix Matrix
        {
            get => (SKMatrix)this.GetValue(MatrixProperty);
            set => this.SetValue(MatrixProperty, value);
        }

        public bool HitTest(SKPoint location)
        {
            return this._bitmap.HitTest(location);
        }

        public void ProcessTouchEvent(long id, TouchActionType type, SKPoint location)
        {
            this._bitmap.ProcessTouchEvent(id, type, location);
        }

        public void Paint(SKCanvas canvas)
        {
            if (this._renderLock == null)
            {
                return;
            }

            using RenderLockScope scope = this._renderLock.AcquireBlocking();
            // If the scope reports that the lock was not obtained, this frame is skipped entirely.
            if (scope.IsLocked)
            {
                // Scale is limited before translation so the bounds use the final scale, and a
                // pending centering then overrides both. With no ImageBuffer, the placeholder
                // bitmap is painted without constraints.
                if (this.ImageBuffer != null)
                {
                    this.LimitScaleFactor(canvas);
                    this.ConstrainTranslation(canvas);
                    this.CenterIfRequired(canvas);
                }

                this._bitmap.Paint(canvas);
            }
        }

        public void InvalidateBuffer()
        {
            // Lets outside callers request a repaint; it raises the same event as
            // InvalidateBufferInternal.
            this.RepaintSuggested?.Invoke(this, EventArgs.Empty);
        }

        private void SynchronizeMatrix(object sender, PropertyChangedEventArgs args)
        {
            if (sender is TouchManipulationBitmap bitmap)
            {
                // Only Matrix changes are forwarded, so other property notifications from the
                // bitmap do not rewrite the bound Matrix.
                if (args.PropertyName == nameof(TouchManipulationBitmap.Matrix))
                {
                    this.SynchronizeMatrix(bitmap);
                }
            }
        }

        private void SynchronizeMatrix(TouchManipulationBitmap bitmap)
        {
            this.Matrix = bitmap.Matrix;
        }

        private void OnImageBufferSet(IVCImageBuffer<uint> oldValue, IVCImageBuffer<uint> newValue)
        {
            lock (this._bitmapLock)
            {
                // Using reference equality comparison because IVCImageBuffer doesn't implement IEquatable and it's too much work needed to implement this.
                if (oldValue == newValue)
                {
                    return;
                }

                // Clearing an already empty layer does nothing, so no repaint is requested.
                if (newValue == null && this._buffer == NullBuffer)
                {
                    return;
                }

                if (newValue == null && this._buffer != NullBuffer)
                {
                    Verify.AssertNotNull(this._buffer, nameof(this._buffer));

                    this._buffer.Dispose();
                    this._buffer = NullBuffer;
                    // The old bitmap is unsubscribed first so that the discarded instance can no
                    // longer write into Matrix.
                    this._bitmap.PropertyChanged -= this.SynchronizeMatrix;

                    this._bitmap = new TouchManipulationBitmap(this._buffer.SkImage);
                    this._bitmap.PropertyChanged += this.SynchronizeMatrix;
                    this.SynchronizeMatrix(this._bitmap);
                    this.InvalidateBufferInternal();
                    return;
                }

                Verify.AssertNotNull(newValue, nameof(newValue));

                // The previous wrapper is disposed unless it is the shared placeholder.
                if (this._buffer != NullBuffer)
                {
                    this._buffer.Dispose();
                }

                this._buffer = new SkiaVcBufferWrapper<uint>(newValue);
                this._bitmap.PropertyChanged -= this.SynchronizeMatrix;

                // A new bitmap starts with its own matrix, so the previous pan and zoom are
                // discarded. The new matrix is then published to Matrix.
                this._bitmap = new TouchManipulationBitmap(this._buffer.SkImage);
                this._bitmap.PropertyChanged += this.SynchronizeMatrix;
                this.SynchronizeMatrix(this._bitmap);
                // Only bitmaps built for a real buffer get IsotropicScale; the placeholder bitmap
                // keeps whatever mode its constructor gives it.
                this._bitmap.TouchManager.Mode = TouchManipulationMode.IsotropicScale;
                this._requestCenteringFlag = true;

                this.InvalidateBufferInternal();
            }
        }

        private void InvalidateBufferInternal()
        {
            this.RepaintSuggested?.Invoke(this, EventArgs.Empty);
        }

        private void CenterIfRequired(SKCanvas canvas)
        {
            // A zero-width or zero-height buffer returns before the flag is cleared, so centering
            // stays pending.
            if (!this._requestCenteringFlag || this.ImageBuffer.Width == 0 || this.ImageBuffer.Height == 0)
            {
                return;
            }

            SKMatrix matrix = this._bitmap.Matrix;
            // Example: an 800x600 canvas and a 1600x1000 image give ratios 0.5 and 0.6, so the
            // scale is 0.5. The scaled size is 800x500, so TransX is (800-800)/2 = 0 and TransY is
            // (600-500)/2 = 50.
            matrix.ScaleX = this.GetMinimalScaleFactor(canvas);
            matrix.ScaleY = this.GetMinimalScaleFactor(canvas);
            matrix.TransX = (canvas.LocalClipBounds.Width - matrix.ScaleX * this.ImageBuffer.Width) / 2f;
            matrix.TransY = (canvas.LocalClipBounds.Height - matrix.ScaleY * this.ImageBuffer.Height) / 2f;
            this._bitmap.Matrix = matrix;

            this._requestCenteringFlag = false;
        }

        private void ConstrainTranslation(SKCanvas canvas)
        {
            SKMatrix matrix = this._bitmap.Matrix;

            float scaledWidth = matrix.ScaleX * this.ImageBuffer.Width;
            float scaledHeight = matrix.ScaleY * this.ImageBuffer.Height;

            // On an axis where the image is smaller than the canvas, the margin is half the slack
            // and also the lower bound, so both branches pin the offset there and the image stays
            // centered. On an axis where it is larger, the margin is negative and the offset is
            // clamped into the range from margin to 0, which leaves no gap at either edge.
            float leftMargin = canvas.LocalClipBounds.Width - scaledWidth;
            leftMargin = leftMargin >= 0 ? leftMargin / 2 : leftMargin;
            float lowerBoundX = leftMargin >= 0 ? leftMargin : 0;

            float topMargin = canvas.LocalClipBounds.Height - scaledHeight;
            topMargin = topMargin >= 0 ? topMargin / 2 : topMargin;
            float lowerBoundY = topMargin >= 0 ? topMargin : 0;

            // Example: canvas width 800 and scaled width 1000 give a margin of -200. A TransX of
            // 50 becomes 0, and -300 becomes -200. With a scaled width of 600, any TransX becomes
            // 100.
            if (matrix.TransX >= lowerBoundX)
            {
                matrix.TransX = lowerBoundX;
            }
            else if (matrix.TransX < leftMargin)
            {
                matrix.TransX = leftMargin;
            }

            if (matrix.TransY >= lowerBoundY)
            {
                matrix.TransY = lowerBoundY;
            }
            else if (matrix.TransY < topMargin)
            {
                matrix.TransY = topMargin;
            }

            this._bitmap.Matrix = matrix;
        }

        /// <summary>
        /// Stops the user zooming out past the scale at which the whole image just fits the canvas.
        /// </summary>
        private void LimitScaleFactor(SKCanvas canvas)
        {
            float scale = this.GetMinimalScaleFactor(canvas);
            if (this._bitmap.ScaleFactor < scale)
            {
                this._bitmap.ScaleFactor = scale;
            }
        }

        private float GetMinimalScaleFactor(SKCanvas canvas)
        {
            // An empty dimension returns 1, which avoids dividing by a zero width or height.
            if (this.ImageBuffer.Width == 0 || this.ImageBuffer.Height == 0)
            {
                return 1f;
            }

            float horizontalScale = canvas.LocalClipBounds.Width / this.ImageBuffer.Width;
            float verticalScale = canvas.LocalClipBounds.Height / this.ImageBuffer.Height;
            return Math.Min(horizontalScale, verticalScale);
        }

        public event EventHandler<EventArgs> RepaintSuggested;

        /// <summary>
        /// Releases the wrapper unless it is the placeholder, then drops the reference.
        /// </summary>
        public void Dispose()
        {
            if (this._buffer != NullBuffer)
            {
                this._buffer?.Dispose();
            }

            this._buffer = null;
        }
    }
}
