/*
 * Tests the image viewer's back end and view model without a device. The class itself stands in
 * for the file picker, notifier, toast notifier and Forms dispatcher. A pick returns _pickedPath,
 * a notification completes _notified, and dispatched actions run at once on the calling thread.
 * Container wires the viewer through its bootstrapper, and the static WriteTiff and WriteDicom
 * helpers write one-row images of Pixels that other test classes reuse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Autofac;
using BitMiracle.LibTiff.Classic;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageViewer;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays;
using BrariTia.NdtAssistant.ImageViewer.Startup;
using BrariTia.NdtAssistant.ImageViewer.Views;
using BrariTia.NdtAssistant.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NdtAssistant.Localization;
using ObriTia.ImageHandling;
using SkiaSharp;
using Xunit;
using IDispatcher = Xamarin.Forms.IDispatcher;

namespace NdtAssistant.Tests.ImageViewer
{
    public class ImageViewerTests : IFilePickerProvider, INotifier, IToastNotifier, IDispatcher
    {
        /// <summary>
        /// Used by every written image. The window 1000..2000 puts 500 below it, 1500 at its middle
        /// and 2500 above it.
        /// </summary>
        internal static readonly ushort[] Pixels = { 500, 1500, 2500 };
        /// <summary>
        /// Completed with "title: message" by the first notification; TrySetResult ignores later
        /// ones.
        /// </summary>
        private readonly TaskCompletionSource<string> _notified = new TaskCompletionSource<string>();
        /// <summary>
        /// The path the fake picker returns, set by a test before it opens an image.
        /// </summary>
        private string _pickedPath = "";

        private IContainer Container()
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            builder.RegisterModule<LocalizationBootstrapper>();
            builder.RegisterModule<ImageViewerBootstrapper>();
            // One instance serves all four services, so each request the viewer makes of the
            // platform reaches this class.
            builder.RegisterInstance(this).As<IFilePickerProvider>().As<INotifier>().As<IToastNotifier>().As<IDispatcher>();
            // The tool windows are Forms views, which need a platform; the view model runs without them.
            builder.RegisterInstance(new ToolWidgetSwitcher(new ToolWindow[0]));
            return builder.Build();
        }

        /// <summary>
        /// A GUID name in the temp folder, so tests running at the same time don't write the same
        /// file.
        /// </summary>
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);

        /// <summary>
        /// Writes one row of the three Pixels as 16-bit min-is-black samples in one strip.
        /// BlockCopy keeps the machine's byte order.
        /// </summary>
        internal static string WriteTiff()
        {
            var path = TempFile(".tif");
            using var tiff = Tiff.Open(path, "w");
            tiff.SetField(TiffTag.IMAGEWIDTH, Pixels.Length);
            tiff.SetField(TiffTag.IMAGELENGTH, 1);
            tiff.SetField(TiffTag.BITSPERSAMPLE, 16);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
            tiff.SetField(TiffTag.ROWSPERSTRIP, 1);
            var row = new byte[Pixels.Length * 2];
            Buffer.BlockCopy(Pixels, 0, row, 0, row.Length);
            tiff.WriteScanline(row, 0);
            return path;
        }

        /// <summary>
        /// A DICOM, explicit VR little endian, one row of <see cref="Pixels"/>: 16-bit single-sample
        /// MONOCHROME2 unless told otherwise.
        /// </summary>
        internal static string WriteDicom(string photometric = "MONOCHROME2", int samplesPerPixel = 1, int bitsAllocated = 16)
        {
            // The DICOM preamble of 128 zero bytes, then the "DICM" marker, comes before any
            // element.
            var bytes = new List<byte>(new byte[128]);
            bytes.AddRange(Encoding.ASCII.GetBytes("DICM"));
            // Writes one explicit-VR element: group and element as 16-bit values in the machine's
            // byte order, then the two-letter VR. OW gets two zero bytes and a 32-bit length,
            // other VRs a 16-bit length, and then the value follows.
            void Add(ushort group, ushort element, string vr, byte[] value)
            {
                bytes.AddRange(BitConverter.GetBytes(group).Concat(BitConverter.GetBytes(element)).Concat(Encoding.ASCII.GetBytes(vr)));
                bytes.AddRange(vr == "OW" ? new byte[2].Concat(BitConverter.GetBytes(value.Length)) : BitConverter.GetBytes((ushort)value.Length));
                bytes.AddRange(value);
            }
            byte[] Us(int value) => BitConverter.GetBytes((ushort)value);

            // (0002,0010) is the transfer syntax UID. The trailing zero byte makes its value 20
            // bytes long, since DICOM values must have even length.
            Add(0x0002, 0x0010, "UI", Encoding.ASCII.GetBytes("1.2.840.10008.1.2.1\0"));
            Add(0x0028, 0x0002, "US", Us(samplesPerPixel));
            // CS values are padded with spaces. Twelve characters keeps MONOCHROME1, MONOCHROME2
            // and RGB at an even length.
            Add(0x0028, 0x0004, "CS", Encoding.ASCII.GetBytes(photometric.PadRight(12)));
            // In order: rows 1, columns 3, bits allocated as asked, bits stored 16, high bit 15,
            // and pixel representation 0, which means unsigned.
            Add(0x0028, 0x0010, "US", Us(1));
            Add(0x0028, 0x0011, "US", Us(Pixels.Length));
            Add(0x0028, 0x0100, "US", Us(bitsAllocated));
            Add(0x0028, 0x0101, "US", Us(16));
            Add(0x0028, 0x0102, "US", Us(15));
            Add(0x0028, 0x0103, "US", Us(0));
            // Pixel data (7FE0,0010) as OW holds the three values at two bytes each, so its length
            // is 6.
            Add(0x7FE0, 0x0010, "OW", Pixels.SelectMany(BitConverter.GetBytes).ToArray());
            var path = TempFile(".dcm");
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        [Fact]
        public async Task Facade_RendersAnOpenedImageThroughTheInfernoAndTurboMappers()
        {
            // Pixels 500, 1500, 2500 in the window 1000..2000 give the palette's bottom, middle
            // and top, as the screen reads them: the published maps, to within the rounding of the
            // data (inferno #000004, #BC3754, #FCFFA4; turbo #30123B, #A4FC3C, #7A0403). Grayscale
            // and viridis are ViewerJobTests'.
            var expected = new Dictionary<string, uint[]>
            {
                ["Inferno"] = new[] { 0xFF000003, 0xFFBA3654, 0xFFFCFEA4 },
                ["Turbo"] = new[] { 0xFF30123B, 0xFFA2FC3C, 0xFF7A0402 },
            };
            var path = WriteTiff();
            try
            {
                using var container = Container();
                var facade = container.Resolve<IImageViewFacade>();
                IVCImageBuffer<uint>? rendered = null;
                // The handler keeps the latest rendered RGB buffer for the loop to read after each
                // Render.
                facade.ImageRendered += (_, e) => rendered = e.RgbImage;

                await facade.LoadImageFromFile(path);
                // Only the mappers named in expected are checked. Each in turn becomes the
                // facade's mapper, gets the same window and is rendered.
                foreach (var mapper in container.Resolve<ColorMapperListFactory>().GetColorMappers().Where(m => expected.ContainsKey(m.Name)))
                {
                    facade.ColorMapper = mapper.Value;
                    ((IHasWindowLevel)mapper.Value).WindowLevel = new WindowLevel { Min = 1000, Max = 2000 };
                    await facade.Render();

                    using var screen = new SkiaVcBufferWrapper<uint>(rendered!);
                    using var bitmap = SKBitmap.FromImage(screen.SkImage);
                    // GetPixel returns an SKColor, which casts to the 0xAARRGGBB form the expected
                    // values use.
                    Assert.Equal(expected[mapper.Name], Enumerable.Range(0, Pixels.Length).Select(x => (uint)bitmap.GetPixel(x, 0)));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public async Task ViewModel_ReportsAnUnsupportedFile()
        {
            // Sixteen zero bytes under a .png name give a file the viewer must report as
            // unsupported.
            _pickedPath = TempFile(".png");
            File.WriteAllBytes(_pickedPath, new byte[16]);
            try
            {
                using var container = Container();
                var strings = container.Resolve<AppStrings>();
                var viewModel = container.Resolve<ImageDisplayViewModel>();

                // The command is not awaited, so the test waits on _notified instead. WaitAsync
                // throws TimeoutException after ten seconds.
                viewModel.OpenImageCommand.Execute(null);

                Assert.Equal(strings.UnsupportedImageTitle + ": " + strings.UnsupportedImageMessage,
                    await _notified.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            }
            finally
            {
                File.Delete(_pickedPath);
            }
        }

        /// <summary>
        /// The fake picker always succeeds with the path the test set.
        /// </summary>
        Task<OpenFileResult> IFilePickerProvider.PromptFilePath() =>
            Task.FromResult(new OpenFileResult { Path = _pickedPath, Success = true });

        void INotifier.Notify(string title, string message) => _notified.TrySetResult(title + ": " + message);

        void IToastNotifier.Notify(string message, TimeSpan duration) { }

        /// <summary>
        /// There is no marshalling: dispatched actions run synchronously on the caller's thread.
        /// </summary>
        bool IDispatcher.IsInvokeRequired => false;

        void IDispatcher.BeginInvokeOnMainThread(Action action) => action();
    }
}
