/*
 * Checks the file browser against real files written to a fresh temporary folder. A 16-bit grey
 * TIFF gets a thumbnail, which is stored in the thumbnail cache and still found there once the
 * source is deleted. A folder's children come back as folders, image files and other files, each
 * linked to its parent. A reused file icon ignores a later change of the entry it showed before.
 * Each test builds its own container through the database test helper under the same temporary
 * root.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Autofac;
using BitMiracle.LibTiff.Classic;
using BrariTia.NdtAssistant.FileBrowser;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.FileBrowser.Startup;
using BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using NdtAssistant.Tests.App;
using NdtAssistant.Tests.Database;
using ObriTia.ImageHandling.ImageLoading;
using ObriTia.ImageHandling.ImageRendering;
using ObriTia.ImageHandling.Tiff;
using Xamarin.Forms;
using Xunit;

namespace NdtAssistant.Tests.FileBrowser
{
    // The icon test needs the Forms platform, which the app tests share.
    [Collection(nameof(AppStartTests))]
    public class FileBrowserTests
    {
        /// <summary>
        /// Each test gets its own class instance under xUnit, so each has its own folder and
        /// database and does not see another test's files; the "N" format writes the GUID as 32 hex
        /// digits without dashes.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "h8-fb-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The file browser and database parts as the app joins them; the image reading the
        /// viewer registers is given here.
        /// </summary>
        private Task<IContainer> StartAsync() => LocalDatabaseTests.StartAsync(_root, b =>
        {
            b.RegisterModule<FileBrowserBootstrapper>();
            b.RegisterInstance<ILogger>(NullLogger.Instance);
            // These are the registrations the viewer gives in the app: a null logger, a factory
            // selector holding only the 16-bit grey TIFF factory, and a grayscale mapper from
            // 16-bit to 32-bit pixels for drawing thumbnails.
            b.RegisterInstance<IImageFactorySelector>(new ImageFactorySelector(new[] { new GrayscaleTiffFactory(new MonochromeTiff16ImageLoader()) }));
            b.RegisterInstance<IColorMapper>(new GrayscaleColorMapper(new Grayscale16To32Bit()));
        });

        /// <summary>
        /// Writes one-channel 16-bit min-is-black TIFF as a horizontal ramp. Pixel x gets x * 60000
        /// / width, so a 300-wide image goes 0, 200, 400 … 59800 along each row and has many
        /// distinct grey levels.
        /// </summary>
        private static void WriteTiff16(string path, int width, int height)
        {
            using Tiff tiff = Tiff.Open(path, "w");
            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.BITSPERSAMPLE, 16);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
            tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            // One strip holding all rows, so each WriteScanline goes into the same strip.
            tiff.SetField(TiffTag.ROWSPERSTRIP, height);
            var row = new byte[width * 2];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                    BitConverter.GetBytes((ushort)(x * 60000 / width)).CopyTo(row, x * 2);
                tiff.WriteScanline(row, y);
            }
        }

        [Fact]
        public async Task ThumbnailIsGeneratedCachedAndFoundAgain()
        {
            await using var container = await StartAsync();
            string image = Path.Combine(_root, "weld.tif");
            WriteTiff16(image, 300, 200);
            var factory = container.Resolve<ILazyThumbnailFactory>();

            // GetThumbnail returns at once and LoadAsync does the work. It reads the file, and the
            // next lines show that it also writes the result to the cache, whose path the
            // repository then reports.
            var generated = factory.GetThumbnail(image);
            await generated.LoadAsync();
            string cached = await container.Resolve<ICachedThumbnailRepository>().GetThumbnailPathOrDefaultAsync(image);
            Assert.True(File.Exists(cached));

            // Without the source only the cache can give the thumbnail.
            File.Delete(image);
            var found = factory.GetThumbnail(image);
            await found.LoadAsync();

            Assert.True(found.IsLoaded);
            // A 300 x 200 source comes back as 192 x 192, so thumbnails have a fixed square size
            // and do not keep the source's shape.
            Assert.Equal((192, 192), (found.Thumbnail.Width, found.Thumbnail.Height));
            // More than 50 distinct values shows the ramp survived scaling and mapping and did not
            // become a flat image. The next assert then compares the cached thumbnail with the
            // generated one value by value.
            Assert.True(generated.Thumbnail.AsArray().Distinct().Count() > 50);
            Assert.Equal(generated.Thumbnail.AsArray(), found.Thumbnail.AsArray());
        }

        [Fact]
        public async Task FileTreeListsFoldersImageFilesAndOtherFiles()
        {
            await using var container = await StartAsync();
            string home = Path.Combine(_root, "home");
            Directory.CreateDirectory(Path.Combine(home, "Welds"));
            WriteTiff16(Path.Combine(home, "b.tif"), 4, 4);
            File.WriteAllText(Path.Combine(home, "a.txt"), "notes");

            var root = await container.Resolve<IFileSystemTreeFactory>().GetRootEntry(home);
            var entries = (await root.GetChildren()).ToList();

            // GetChildren yields the Welds folder, then a.txt, then b.tif, and the checks below
            // rely on that order by index.
            Assert.Equal(new[] { "Welds", "a.txt", "b.tif" }, entries.Select(e => e.Name));
            Assert.IsAssignableFrom<IDirectory>(entries[0]);
            Assert.IsNotAssignableFrom<IImageFile>(entries[1]);
            Assert.IsAssignableFrom<IImageFile>(entries[2]);
            // A child points back to the same root object it was listed from, not to a second
            // object for the same folder.
            Assert.Same(root, entries[0].Parent);
        }

        [Fact]
        public async Task FileIconGivenAnotherEntryNoLongerRedrawsForTheOldOne()
        {
            await using var container = await StartAsync();
            // FullName gives the absolute path the tree is rooted at.
            string home = Directory.CreateDirectory(Path.Combine(_root, "home")).FullName;
            WriteTiff16(Path.Combine(home, "a.tif"), 4, 4);
            WriteTiff16(Path.Combine(home, "b.tif"), 4, 4);
            var root = await container.Resolve<IFileSystemTreeFactory>().GetRootEntry(home);
            var entries = (await root.GetChildren()).Cast<IImageFile>().ToList();

            // The Forms views are built on the thread OnMainThread gives, with the main looper
            // prepared and Forms initialised first, because FileIcon is a Forms view.
            await AppStartTests.OnMainThread(() =>
            {
                Looper.PrepareMainLooper();
                Forms.Init(Android.App.Application.Context, null);
                // A recycled list cell: its icon gets the next entry.
                var icon = new FileIcon { FileEntry = entries[0] };
                icon.FileEntry = entries[1];
                // This is the content shown for entries[1]. It must still be the same object after
                // entries[0]'s thumbnail has loaded.
                var shown = icon.Content;

                var loaded = false;
                // Loading raises PropertyChanged on the old entry's thumbnail. Run starts the load
                // and gets the flag as its done condition, and Assert.True(loaded) confirms the
                // old entry did report a change.
                entries[0].Thumbnail.PropertyChanged += (_, _) => loaded = true;
                AppStartTests.Run(() => entries[0].Thumbnail.LoadAsync(), () => loaded);

                Assert.True(loaded);
                // The same object means the icon did not rebuild its content in response to the
                // entry it no longer shows.
                Assert.Same(shown, icon.Content);
            });
        }
    }
}
