/*
 * Renders the icon for one file system entry: a scaled thumbnail for image files whose thumbnail
 * is loaded, and a font icon otherwise. Assigning FileEntry redraws the icon and moves the
 * thumbnail subscription from the old entry to the new one. A thumbnail that finishes loading
 * later then replaces the placeholder on the main thread.
 */
using System.ComponentModel;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface.Async;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using ObriTia.ImageHandling;
using Plugin.Iconize;

namespace BrariTia.NdtAssistant.FileBrowser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FileIcon : ContentView
    {
        /// <summary>
        /// Detaches the handler from the previous image file's thumbnail before attaching it to the
        /// new one, so only the current entry's thumbnail can redraw this view.
        /// </summary>
        public static readonly BindableProperty FileEntryProperty = BindableProperty.Create("FileEntry", typeof(IFileSystemEntry), typeof(FileIcon), default(IFileSystemEntry), BindingMode.OneWay, null, (instance, oldValue, newValue) => {
            // Subscribe PropertyChanged event in order to maintain its lifetime
            if (oldValue is IImageFile oldImageFile)
                oldImageFile.Thumbnail.PropertyChanged -= ((FileIcon)instance).OnThumbnailChanged;
            if (newValue is IImageFile newImageFile)
                newImageFile.Thumbnail.PropertyChanged += ((FileIcon)instance).OnThumbnailChanged;
        });

        /// <summary>
        /// DelegateThumbnail raises PropertyChanged from a thread-pool task, so the redraw is
        /// marshalled to the main thread and the raising thread waits for it.
        /// </summary>
        private void OnThumbnailChanged(object sender, PropertyChangedEventArgs e) =>
            DispatcherExtension.InvokeOnMainThreadBlocking(Dispatcher, SelectAndDrawIcon);

        public IFileSystemEntry FileEntry
        {
            get => (IFileSystemEntry)GetValue(FileEntryProperty);
            set => SetValue(FileEntryProperty, value);
        }

        public FileIcon()
        {
            this.OnChangeOf<FileIcon, IFileSystemEntry>(c => c.FileEntry)
                .Do(c => c.SelectAndDrawIcon());

            InitializeComponent();
        }

        /// <summary>
        /// The canvas is sized from the view's current Height and Width. NullThumbnail never
        /// reports IsLoaded, so image types without thumbnail support keep the image placeholder.
        /// </summary>
        private void SelectAndDrawIcon()
        {
            if (FileEntry is IImageFile imageFile)
            {
                if (imageFile.Thumbnail.IsLoaded)
                {
                    var thumbnail = new SKCanvasView
                    {
                        HeightRequest = Height,
                        WidthRequest = Width
                    };

                    thumbnail.PaintSurface += DrawThumbnail;
                    Content = thumbnail;
                    thumbnail.InvalidateSurface();
                }
                else
                {
                    Content = new IconImage()
                    {
                        Icon = "mdi-file-image",
                        IconSize = 56,
                        IconColor = Color.LightSlateGray
                    };
                    return;
                }
            }
            else if (FileEntry is IDirectory)
            {
                Content = new IconImage()
                {
                    Icon = "mdi-folder",
                    IconSize = 56,
                    IconColor = Device.RuntimePlatform == Device.iOS ? Color.SkyBlue : Color.Gold
                };
            }
            else
            {
                Content = new IconImage()
                {
                    Icon = "mdi-file",
                    IconSize = 56,
                    IconColor = Color.LightSlateGray
                };
            }
        }

        unsafe private void DrawThumbnail(object sender, SKPaintSurfaceEventArgs e)
        {
            // FileEntry is read again at paint time, since it may have been reassigned after the
            // canvas was created.
            if (FileEntry is IImageFile imageFile && imageFile.Thumbnail.IsLoaded)
            {
                IVCImageBuffer<uint> thumbnailBuffer = imageFile.Thumbnail.Thumbnail;

                var canvas = e.Surface.Canvas;
                var skiaImageInfo = new SKImageInfo(thumbnailBuffer.Width, thumbnailBuffer.Height);
                // The axes scale independently, so the aspect ratio follows the canvas: a 160 by
                // 120 thumbnail in an 80 by 90 clip gets scaleX 0.5 and scaleY 0.75.
                float scaleX = canvas.LocalClipBounds.Width / thumbnailBuffer.Width;
                float scaleY = canvas.LocalClipBounds.Height / thumbnailBuffer.Height;

                // Pinning the array keeps the pixel address fixed while SKImage reads from it. Row
                // bytes are Stride times the four bytes of each uint pixel.
                fixed (void* data = thumbnailBuffer.AsArray())
                {
                    canvas.Save();
                    var matrix = SKMatrix.CreateScale(scaleX, scaleY);
                    canvas.SetMatrix(matrix);

                    using (SKImage skiaImage = SKImage.FromPixels(skiaImageInfo, (System.IntPtr)data, thumbnailBuffer.Stride * 4))
                    {
                        canvas.DrawImage(skiaImage, 0, 0);
                        canvas.Restore();
                    }
                }
            }
        }
    }
}
