/*
 * Tests the viewer as a user works it. An image picked through the fake picker is shown
 * auto-levelled, then with a set window, inversion and the viridis map, each read back pixel by
 * pixel through Skia. The file browser view model goes into a folder, up and home, and reports a
 * chosen file. A DICOM shared through an Android intent opens in the viewer of a started app.
 * Rendering and folder loading finish after the commands return, so each step polls with Until.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Autofac;
using BrariTia.NdtAssistant.FileBrowser;
using BrariTia.NdtAssistant.FileBrowser.Startup;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageViewer;
using BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using BrariTia.NdtAssistant.ImageViewer.Controls.ToolOverlays;
using BrariTia.NdtAssistant.ImageViewer.Startup;
using BrariTia.NdtAssistant.ImageViewer.Views;
using BrariTia.NdtAssistant.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NdtAssistant.Localization;
using NdtAssistant.Tests.App;
using NdtAssistant.Tests.Dashboard;
using NdtAssistant.Tests.Database;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageLoading;
using ObriTia.ImageHandling.ImageRendering;
using ObriTia.ImageHandling.Tiff;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using IDispatcher = Xamarin.Forms.IDispatcher;

namespace NdtAssistant.Tests.ImageViewer
{
    /// <summary>
    /// The viewer's jobs as a person does them: open an image through the picker, window it, map it, and
    /// choose the file in the file browser.
    /// </summary>
    public class ViewerJobTests : IFilePickerProvider, INotifier, IToastNotifier, IDispatcher
    {
        /// <summary>
        /// The path the fake picker gives, set by OpenViewer before it runs OpenImageCommand.
        /// </summary>
        private string _pickedPath = "";

        /// <summary>
        /// Builds a fresh container, resolves the view model and opens path through the picker. The
        /// caller gets the container and must dispose it.
        /// </summary>
        private ImageDisplayViewModel OpenViewer(string path, out IContainer container)
        {
            _pickedPath = path;
            var builder = new ContainerBuilder();
            builder.RegisterInstance(NullLogger.Instance).As<ILogger>();
            builder.RegisterModule<LocalizationBootstrapper>();
            builder.RegisterModule<ImageViewerBootstrapper>();
            builder.RegisterInstance(this).As<IFilePickerProvider>().As<INotifier>().As<IToastNotifier>().As<IDispatcher>();
            builder.RegisterInstance(new ToolWidgetSwitcher(new ToolWindow[0]));
            container = builder.Build();
            var viewModel = container.Resolve<ImageDisplayViewModel>();
            // Execute is not awaited, so callers poll with Until for the image to show.
            viewModel.OpenImageCommand.Execute(null);
            return viewModel;
        }

        /// <summary>The first row of the shown buffer as the screen reads it (0xAARRGGBB).</summary>
        private static uint[] Screen(ImageDisplayViewModel viewModel)
        {
            using var screen = new SkiaVcBufferWrapper<uint>(viewModel.ViewBuffer);
            using var bitmap = SKBitmap.FromImage(screen.SkImage);
            return Enumerable.Range(0, bitmap.Width).Select(x => (uint)bitmap.GetPixel(x, 0)).ToArray();
        }

        /// <summary>
        /// Polls done every 20 ms for at most 500 tries, about ten seconds, and returns silently on
        /// timeout, so the asserts after it report a timeout as a wrong value.
        /// </summary>
        private static async Task Until(Func<bool> done)
        {
            for (var i = 0; i < 500 && !done(); i++)
                await Task.Delay(20);
        }

        [Theory]
        [InlineData(".tif")]
        [InlineData(".dcm")]
        public async Task OpenedImageIsShownLevelled_ThenWithTheChosenWindowInversionAndMap(string extension)
        {
            // Runs on a TIFF and on a DICOM holding the same three pixels, so both loaders must
            // give the viewer the same data.
            var viewModel = OpenViewer(extension == ".tif" ? ImageViewerTests.WriteTiff() : ImageViewerTests.WriteDicom(), out var container);
            using (container)
            {
                // Auto-level: the pixels 500, 1500, 2500 go from black to white.
                await Until(() => Screen(viewModel) is { Length: 3 } s && s[2] > 0xFFF0F0F0);
                var levelled = Screen(viewModel);
                // For grey pixels R, G and B are equal, so comparing the whole 0xAARRGGBB value
                // against 0xFF101010 or 0xFFF0F0F0 checks brightness.
                Assert.True(levelled[0] < 0xFF101010 && levelled[2] > 0xFFF0F0F0, string.Join(",", levelled.Select(p => p.ToString("X8"))));

                viewModel.WindowLevelMin = 1000;
                viewModel.WindowLevelMax = 2000;
                // Window 1000..2000 sends 500 to black, 2500 to white and 1500 to the middle,
                // which the grey map shows as 0x7F.
                await Until(() => Screen(viewModel)[1] == 0xFF7F7F7F);
                viewModel.IsInverting = true;
                // Inversion swaps the ends and keeps the middle: white, mid-grey, black.
                await Until(() => Screen(viewModel).SequenceEqual(new[] { 0xFFFFFFFF, 0xFF7F7F7F, 0xFF000000 }));
                Assert.Equal(new[] { 0xFFFFFFFF, 0xFF7F7F7F, 0xFF000000 }, Screen(viewModel));

                // Another map keeps the window and the inversion: viridis from its top (#FDE725) down.
                viewModel.SelectedColorMapper = viewModel.ColorMappers.Single(m => m.Name == "Viridis");
                await Until(() => Screen(viewModel)[0] == 0xFFFDE724);
                // With inversion still on, 500 gets viridis's top and 2500 its bottom. The blue
                // byte is 24, not 25, because of rounding.
                Assert.Equal(new[] { 0xFFFDE724, 0xFF20908C, 0xFF440153 }, Screen(viewModel));
            }
        }

        [Fact]
        public async Task FileBrowserGoesIntoAFolderUpAndHome_AndReportsTheChosenFile()
        {
            // The home folder also holds the database, so checks look for Welds among the items
            // instead of counting them.
            var home = Directory.CreateTempSubdirectory("h14-fb-").FullName;
            var welds = Directory.CreateDirectory(Path.Combine(home, "Welds")).FullName;
            File.WriteAllText(Path.Combine(welds, "notes.txt"), "");
            await using var container = await LocalDatabaseTests.StartAsync(home, b =>
            {
                b.RegisterModule<FileBrowserBootstrapper>();
                b.RegisterInstance<ILogger>(NullLogger.Instance);
                b.RegisterInstance<IImageFactorySelector>(new ImageFactorySelector(new[] { new GrayscaleTiffFactory(new MonochromeTiff16ImageLoader()) }));
                b.RegisterInstance<IColorMapper>(new GrayscaleColorMapper(new Grayscale16To32Bit()));
                // With this class as dispatcher, the view model's main-thread updates run inline.
                b.RegisterInstance<IDispatcher>(this);
            });
            var browser = container.Resolve<FileBrowserViewModel>();
            string? chosen = null;
            browser.FileSelected += (_, result) => chosen = result.Path;

            await browser.GoHome();
            // At home there is no parent, so Up can't run.
            Assert.False(browser.UpCommand.CanExecute(null));
            browser.OpenCommand.Execute(browser.Items.Single(e => e.Name == "Welds"));
            // OpenCommand on a folder loads it in the background, and the wait ends once notes.txt
            // is the only item.
            await Until(() => browser.Items.Count == 1);
            Assert.Equal("notes.txt", browser.Items.Single().Name);
            // Opening a file does not navigate. FileSelected reports its full path, which is
            // already set when Execute returns.
            browser.OpenCommand.Execute(browser.Items.Single());
            Assert.Equal(Path.Combine(welds, "notes.txt"), chosen);

            browser.UpCommand.Execute(null);
            await Until(() => browser.Items.Any(e => e.Name == "Welds"));
            // Up from Welds lands back at home.
            Assert.Equal(home, browser.CurrentDirectory.FullPath);
            browser.OpenCommand.Execute(browser.Items.Single(e => e.Name == "Welds"));
            await Until(() => browser.Items.Count == 1);
            // GoHomeCommand from inside Welds returns to the same home that GoHome set.
            browser.GoHomeCommand.Execute(null);
            await Until(() => browser.Items.Any(e => e.Name == "Welds"));
            Assert.Equal(home, browser.CurrentDirectory.FullPath);
        }

        Task<OpenFileResult> IFilePickerProvider.PromptFilePath() =>
            Task.FromResult(new OpenFileResult { Path = _pickedPath, Success = true });

        void INotifier.Notify(string title, string message) { }

        void IToastNotifier.Notify(string message, TimeSpan duration) { }

        bool IDispatcher.IsInvokeRequired => false;

        void IDispatcher.BeginInvokeOnMainThread(Action action) => action();
    }

    /// <summary>
    /// A DICOM shared by another app, as the start program hands it to BootsplashActivity.
    /// </summary>
    [Collection(nameof(AppStartTests))]
    public class SharedDicomTests
    {
        /// <summary>
        /// A data folder per instance; shared content is copied under its cache/content.
        /// </summary>
        private readonly string _dataRoot = Directory.CreateTempSubdirectory("ndt-host-").FullName;

        [Fact]
        public void SharedDicomOpensInTheViewer_AndTheNextStartCleansAllButTheCopyInUse()
        {
            var dicom = ImageViewerTests.WriteDicom();
            var content = Path.Combine(_dataRoot, "cache", "content");
            Share(dicom);
            // The first start copies the shared file into cache/content. The copy's name is kept
            // to compare after the second start.
            var firstCopy = Directory.GetFiles(content, "*.dcm").Single();

            var viewer = Share(dicom);

            // A width of 3 shows the viewer holds the pixels of the shared file.
            Assert.Equal(ImageViewerTests.Pixels.Length, viewer.ViewModel.ViewBuffer.Width);
            // After the second start exactly one .dcm is left and it is not the first copy, so the
            // older copy was removed and a new one made.
            Assert.NotEqual(firstCopy, Directory.GetFiles(content, "*.dcm").Single());
        }

        /// <summary>
        /// Starts the app with a view intent whose data is the URI ContentResolver.ShareFile gives
        /// for path, typed application/dicom, and waits for the viewer.
        /// </summary>
        private ImageDisplayView Share(string path)
        {
            // The app is disposed when Share returns; the view it returns is only read afterwards.
            using var app = new StartedApp(_dataRoot, new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(path), "application/dicom"));
            ImageDisplayView? viewer = null;
            // Loops while there is no viewer or its buffer width is null or 0, at most 100 times.
            // Each pass runs the main looper until idle within the given limits and looks at the
            // top page again.
            for (var i = 0; i < 100 && viewer?.ViewModel.ViewBuffer.Width is null or 0; i++)
            {
                Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(5));
                viewer = (app.Top as ContentPage)?.Content as ImageDisplayView;
            }

            // Fails the test if no viewer appeared and returns it otherwise.
            return Assert.IsType<ImageDisplayView>(viewer);
        }
    }
}
