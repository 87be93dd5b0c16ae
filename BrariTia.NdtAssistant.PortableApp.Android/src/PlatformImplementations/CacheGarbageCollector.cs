using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.PortableApp.Startup;

namespace BrariTia.NdtAssistant.PortableApp.Android.PlatformImplementations
{
    /// <summary>
    /// Created once when the container is built. Deletes the copies of shared files that earlier
    /// starts left in cache/content, except the one just queued for opening.
    /// </summary>
    public class CacheGarbageCollector
    {
        private readonly ILogger _logger;

        public CacheGarbageCollector(IStoragePathProvider storagePathProvider, ILogger logger)
        {
            _logger = logger;
            var contentDir = Path.Combine(storagePathProvider.GetCachePath(), "content");
            var queuedFile = FileOpenHandler.Current.FilePath;

            // Runs in the background so that startup does not wait for the deletion.
            Task.Run(() => Collect(contentDir, queuedFile));
        }

        private void Collect(string contentDir, string queuedFile)
        {
            if (!Directory.Exists(contentDir))
            {
                return;
            }

            var keep = string.IsNullOrEmpty(queuedFile) ? string.Empty : Path.GetFullPath(queuedFile);
            var deleted = 0;
            foreach (var file in Directory.GetFiles(contentDir))
            {
                if (string.Equals(Path.GetFullPath(file), keep, StringComparison.Ordinal))
                {
                    continue;
                }

                try
                {
                    File.Delete(file);
                    deleted++;
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    _logger.LogWarning($"[{GetType().Name}] Could not delete {file}: {ex.Message}");
                }
            }

            _logger.LogInformation($"[{GetType().Name}] Deleted {deleted} cached file(s) from {contentDir}.");
        }
    }
}
