/*
 * Builds the database modules in an Autofac container against a temporary folder, connects to the
 * SQLite file there and lets the table registry set up the tables. The first test starts twice on
 * the same file to check that the detector presets are seeded only once. The second adds the image
 * library and checks copying, folder creation, renaming, moving and deleting through both the file
 * manager and the repository.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.Entities.ImageLibrary;
using BrariTia.NdtAssistant.EntityAccess;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.ImageLibrary;
using BrariTia.NdtAssistant.ImageLibrary.Startup;
using NdtAssistant.Repositories;
using Xunit;

namespace NdtAssistant.Tests.Database
{
    /// <summary>
    /// Each test uses its own new folder, so no database file is shared between tests.
    /// </summary>
    public class LocalDatabaseTests
    {
        internal class TestPaths : IStoragePathProvider
        {
            private readonly string _root;
            /// <summary>
            /// User storage, library and cache all point to the same root, which is created if it
            /// does not exist.
            /// </summary>
            public TestPaths(string root) { _root = root; Directory.CreateDirectory(root); }
            public string GetUserStoragePath() => _root;
            public string GetLibraryPath() => _root;
            public string GetCachePath() => _root;
        }

        private class NoThumbnails : ILazyThumbnailFactory
        {
            /// <summary>
            /// The tests here never need a thumbnail, so none is made.
            /// </summary>
            public ILazyLoadableThumbnail GetThumbnail(string path) => null!;
        }

        /// <summary>
        /// Joins the database parts as the app does and connects to ndtassistant.sqlite in root.
        /// </summary>
        internal static async Task<IContainer> StartAsync(string root, Action<ContainerBuilder>? register = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<EntityAccessBootstrapper>();
            builder.RegisterModule<RepositoriesBootstrapper>();
            builder.RegisterInstance<IStoragePathProvider>(new TestPaths(root));
            // The callback runs after the base modules, so its registrations come later and win
            // for the same service.
            register?.Invoke(builder);
            var container = builder.Build();

            var connection = container.Resolve<DatabaseConnectionProvider>();
            // The connection must exist before OnConnectAsync, which is given its context.
            connection.Connect(Path.Combine(root, "ndtassistant.sqlite"));
            await container.Resolve<ITableRegistry>().OnConnectAsync(connection.DBContext);
            return container;
        }

        /// <summary>
        /// A GUID makes each folder unique; the folder is not removed afterwards.
        /// </summary>
        private static string NewRoot() => Path.Combine(Path.GetTempPath(), "h8-db-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public async Task TablesAreCreatedAndDetectorPresetsSeededOnce()
        {
            string root = NewRoot();
            // Disposing the container closes the connection, as at the end of a first start.
            await (await StartAsync(root)).DisposeAsync();

            await using var second = await StartAsync(root);
            var detectors = second.Resolve<IDetectorArrayProvider>();
            var all = await detectors.GetDetectorArraysAsync();

            // Exactly 9 after two starts shows the presets were not added a second time.
            Assert.Equal(9, all.Count);
            // Looking the preset up again by its Id must return the same name.
            Assert.Equal("4343DX/HE", (await detectors.GetDetectorArrayAsync(all.Single(d => d.Name == "4343DX/HE").Id)).Name);
        }

        [Fact]
        public async Task LocalFileManagerCopiesMakesFolderRenamesMovesAndDeletes()
        {
            string root = NewRoot();
            await using var container = await StartAsync(root, b =>
            {
                b.RegisterModule<ImageLibraryBootstrapper>();
                b.RegisterInstance<ILazyThumbnailFactory>(new NoThumbnails());
            });
            var manager = container.Resolve<LocalFileManager>();
            var repository = container.Resolve<ILocalFilesRepository>();
            string source = Path.Combine(root, "scan.tif");
            File.WriteAllBytes(source, new byte[] { 1, 2, 3 });

            // With null, the copy lands at the root, as the root listing below shows.
            await manager.CopyFileToLibrary(source, null);
            // CreateNewFolderAsync is reached through the concrete repository class.
            await ((LocalFilesRepository)repository).CreateNewFolderAsync("Welds", null);

            var rootEntries = (await (await manager.GetRootEntry("")).GetChildren()).ToList();
            // The root shows the folder before the file.
            Assert.Equal(new[] { "Welds", "scan.tif" }, rootEntries.Select(e => e.Name));
            // The library copy must hold the same three bytes as the source.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(rootEntries[1].FullPath));

            var contents = await repository.GetRootContentsAsync();
            var file = contents.OfType<DBImageFile>().Single();
            await manager.RenameEntry(file, "weld 1.tif");
            // The file is moved into the only folder at the root, found by its Id.
            await manager.MoveEntry(file, contents.OfType<DBDirectory>().Single().Id);

            // Single holds because the file has left the root, leaving only the folder.
            var welds = (IDirectory)(await (await manager.GetRootEntry("")).GetChildren()).Single();
            Assert.Equal("weld 1.tif", (await welds.GetChildren()).Single().Name);

            await manager.MoveEntryToGarbageAsync(file);
            Assert.Empty(await welds.GetChildren());
            // After the move to garbage, neither the folder listing nor the repository's contents
            // for the file's parent still hold it.
            Assert.Empty(await repository.GetContentsAsync(file.ParentDirectoryId));
        }
    }
}
