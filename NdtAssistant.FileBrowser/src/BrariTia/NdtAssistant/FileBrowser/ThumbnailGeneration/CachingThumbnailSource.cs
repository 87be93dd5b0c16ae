/*
 * Serves thumbnails from a disk cache and generates missing ones with DefaultThumbnailGenerator.
 * ReadThumbnail asks the repository for a cached PNG path for the source. If that file exists,
 * PngLoader decodes it; if the record points at a missing file, the record is evicted. Otherwise
 * the fallback builds the thumbnail, which is written as a PNG with a random name in the cache's
 * thumbnails folder and then recorded in the repository. Every repository call is async but is
 * blocked on, so ReadThumbnail runs synchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SkiaSharp;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.FileBrowser.Contracts;
using BrariTia.NdtAssistant.Foundation.Multiplatform.FileSystem;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser.ThumbnailGeneration
{
    public class CachingThumbnailSource : IThumbnailSource
    {
        private readonly IThumbnailSource _fallbackThumbnailSource;
        private readonly ICachedThumbnailRepository _thumbnailRepository;
        private readonly PngLoader _pngLoader;
        private readonly String _cacheDir;

        public CachingThumbnailSource(IStoragePathProvider pathProvider, DefaultThumbnailGenerator fallbackThumbnailSource,
            ICachedThumbnailRepository thumbnailRepository, PngLoader pngLoader)
        {
            // All cached thumbnails live in one thumbnails subfolder of the platform cache path;
            // CreateFileName creates the folder on first use.
            _cacheDir = Path.Combine(pathProvider.GetCachePath(), "thumbnails");
            _fallbackThumbnailSource = fallbackThumbnailSource;
            _thumbnailRepository = thumbnailRepository;
            _pngLoader = pngLoader;
        }

        public IEnumerable<string> GetSupportedExtensions()
        {
            return _fallbackThumbnailSource.GetSupportedExtensions();
        }

        public IVCImageBuffer<uint> ReadThumbnail(string source)
        {
            // Blocks on the async lookup. A null or whitespace result means nothing is cached for
            // this source.
            String thumbnailPath = _thumbnailRepository.GetThumbnailPathOrDefaultAsync(source).Result;
            if (!String.IsNullOrWhiteSpace(thumbnailPath))
            {
                if (File.Exists(thumbnailPath))
                {
                    return _pngLoader.Open(thumbnailPath);
                }

                EvictThumbnail(source, thumbnailPath);
            }

            var thumbnail = _fallbackThumbnailSource.ReadThumbnail(source);
            SaveThumbnail(source, thumbnail);

            return thumbnail;
        }

        /// <summary>
        /// The pixel array is pinned with fixed so Skia can read it through a raw pointer in its
        /// default 32-bit color type. PngLoader reads the file back with the same default.
        /// </summary>
        private unsafe void SaveThumbnail(String originPath, IVCImageBuffer<uint> thumbnail)
        {
            String filename = CreateFileName();
            fixed (uint* p = thumbnail.AsArray())
            {
                using (var image = SKImage.FromPixels(new SKImageInfo(thumbnail.Width, thumbnail.Height), new IntPtr(p)))
                using (var data = image.Encode(SKEncodedImageFormat.Png, 80))
                using (var fileStream = File.Open(filename, FileMode.Create))
                {
                    data.SaveTo(fileStream);
                }
            }

            // The record is added only after the file has been written, so an exception during the
            // write leaves no entry behind.
            _thumbnailRepository.AddThumbnailAsync(originPath, filename).Wait();
        }

        private void EvictThumbnail(String originPath, String thumbnailPath)
        {
            _thumbnailRepository.DeleteThumbnailAsync(originPath).Wait();
            if (File.Exists(thumbnailPath))
            {
                File.Delete(thumbnailPath);
            }
        }

        private String CreateFileName()
        {
            if (!Directory.Exists(_cacheDir))
            {
                Directory.CreateDirectory(_cacheDir);
            }

            String filename = $"{Guid.NewGuid():N}.png";
            return Path.Combine(_cacheDir, filename);
        }
    }
}
