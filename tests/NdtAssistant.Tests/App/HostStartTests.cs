using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using BitMiracle.LibTiff.Classic;
using BrariTia.NdtAssistant.ImageViewer.Views;
using BrariTia.NdtAssistant.PortableApp.Android;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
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
            var tiff = Path.Combine(_dataRoot, "shared.tif");
            using (var image = Tiff.Open(tiff, "w"))
            {
                image.SetField(TiffTag.IMAGEWIDTH, 1);
                image.SetField(TiffTag.IMAGELENGTH, 1);
                image.SetField(TiffTag.BITSPERSAMPLE, 16);
                image.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                image.WriteScanline(new byte[] { 0xE8, 0x03 }, 0);
            }

            var top = Start(new Intent(Intent.ActionView).SetDataAndType(ContentResolver.ShareFile(tiff), "image/tiff"));

            Assert.IsType<ImageDisplayView>(((ContentPage)top).Content);
            Assert.Single(Directory.GetFiles(Path.Combine(_dataRoot, "cache", "content"), "*.tiff"));
        }

        private Page Start(Intent intent)
        {
            Xamarin.Forms.Application.Current = null;
            try
            {
                ActivityThread.Start(_dataRoot, "app", new[] { typeof(BootsplashActivity), typeof(MainActivity) }, intent);
                Looper.MainLooper.RunUntilIdle(TimeSpan.FromMilliseconds(300), TimeSpan.FromSeconds(30));
                Assert.IsType<MainActivity>(ActivityThread.Foreground);
                return ((NavigationPage)Xamarin.Forms.Application.Current!.MainPage).Navigation.NavigationStack.Last();
            }
            finally
            {
                ActivityThread.Quit();
            }
        }
    }
}
