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
using Xunit;

namespace NdtAssistant.Tests.App
{
    /// <summary>
    /// Starts the app as the start program does: Android's part on the stand-in, BootsplashActivity first.
    /// </summary>
    [Collection(nameof(AppStartTests))]
    public class HostStartTests
    {
        private readonly string _dataRoot = Directory.CreateTempSubdirectory("ndt-host-").FullName;

        [Fact]
        public void LauncherStartShowsTheDashboard()
        {
            var top = Start(new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));

            Assert.IsType<DashboardView>(((ContentPage)top).Content);
        }

        [Fact]
        public void SharedTiffOpensInTheImageViewer()
        {
            var top = Start(new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(ImageViewerTests.WriteTiff()), "image/tiff"));

            Assert.IsType<ImageDisplayView>(((ContentPage)top).Content);
            Assert.Single(Directory.GetFiles(Path.Combine(_dataRoot, "cache", "content"), "*.tiff"));
        }

        private Page Start(Intent intent)
        {
            using var app = new StartedApp(_dataRoot, intent);
            Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(30));
            Assert.IsType<MainActivity>(ActivityThread.Foreground);
            return app.Top;
        }
    }
}
