using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using BrariTia.NdtAssistant.ImageViewer.Views;
using BrariTia.NdtAssistant.PortableApp.Android;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using NdtAssistant.Tests.Dashboard;
using NdtAssistant.Tests.ImageViewer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NdtAssistant.Tests.App
{
    /// <summary>
    /// Starts the app as the start program does: Android's part on the stand-in, BootsplashActivity first.
    /// </summary>
    [Collection(nameof(AppStartTests))]
    public class HostStartTests
    {
        /// <summary>
        /// Each StartedApp gets this as its data root, so the cache/content folder checked below
        /// lies under it. xUnit makes a new instance for each test, so each test gets a folder of
        /// its own.
        /// </summary>
        private readonly string _dataRoot = Directory.CreateTempSubdirectory("ndt-host-").FullName;

        [Fact]
        public void LauncherStartShowsTheDashboard()
        {
            using var app = Start(new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));

            Assert.IsType<DashboardView>(((ContentPage)app.Top).Content);
        }

        [Fact]
        public void SharedFileThatIsGoneLeavesTheDashboard()
        {
            // This path is never written, so there is no file to open and the app stays on the
            // dashboard.
            using var app = Start(new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(Path.Combine(_dataRoot, "gone.tif")), "image/tiff"));

            Assert.IsType<DashboardView>(((ContentPage)app.Top).Content);
        }

        [Fact]
        public void SharedTiffOpensInTheImageViewer_WhereARectangleDraggedInWindowingModeSetsTheWindow()
        {
            using var app = Start(new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(ImageViewerTests.WriteTiff()), "image/tiff"));
            var viewModel = Assert.IsType<ImageDisplayView>(((ContentPage)app.Top).Content).ViewModel;
            Assert.Single(Directory.GetFiles(Path.Combine(_dataRoot, "cache", "content"), "*.tiff"));
            var levelled = (viewModel.WindowLevelMin, viewModel.WindowLevelMax);

            // The 3x1 image fills the 411 wide canvas (element 3, after two toolbar items), 137 units a pixel, from
            // 269 down; the finger goes up and left over its first two pixels (500 and 1500). In panning mode that
            // is no window.
            const string overTwoPixels = "drag 3 290 420 5 250";
            ConsoleScreen.Refresh();
            Assert.Null(ConsoleScreen.Execute(overTwoPixels));
            // In panning mode the drag leaves the window levels as the image opened with them.
            Assert.Equal(levelled, (viewModel.WindowLevelMin, viewModel.WindowLevelMax));

            viewModel.ToggleWindowingCommand.Execute(null);
            ConsoleScreen.Refresh();
            Assert.Null(ConsoleScreen.Execute(overTwoPixels));
            // Lets the main looper finish what the drag queued before the levels are read. The
            // ranges allow 100 either side of the two pixel values.
            Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(30));
            Assert.InRange(viewModel.WindowLevelMin, 400, 600);
            Assert.InRange(viewModel.WindowLevelMax, 1400, 1600);
        }

        private StartedApp Start(Intent intent)
        {
            var app = new StartedApp(_dataRoot, intent);
            Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(30));
            Assert.IsType<MainActivity>(ActivityThread.Foreground);
            return app;
        }
    }
}
