/*
 * Builds a fixed 192×192 thumbnail from any image the factory selector can read. ReadThumbnail
 * loads the image, color-maps it into a full-size 32-bit buffer and scales that into the thumbnail
 * buffer, stretching it without keeping the aspect ratio. When the mapper supports window/level
 * and the image has a histogram, the window level is first set automatically from the histogram.
 * For an image type the mapper does not handle, the thumbnail buffer is returned untouched.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using SkiaSharp;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageLoading;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.FileBrowser.ThumbnailGeneration
{
    public class DefaultThumbnailGenerator : IThumbnailSource
    {
        private const int ThumbnailWidth = 192;
        private const int ThumbnailHeight = 192;

        private readonly IImageFactorySelector _imageFactory;
        private readonly IColorMapper _colorMapper;
        private readonly ILogger _logger;

        public DefaultThumbnailGenerator(IImageFactorySelector imageFactory, IColorMapper colorMapper, ILogger logger)
        {
            _imageFactory = imageFactory;
            _colorMapper = colorMapper;
            _logger = logger;
        }

        public IEnumerable<String> GetSupportedExtensions()
        {
            return _imageFactory.GetSupportedExtensions();
        }

        public IVCImageBuffer<uint> ReadThumbnail(string source)
        {
            IBaseImage img = _imageFactory.Read(source);
            var buffer = new VCImageBuffer<uint>(img.Width, img.Height);

            var thumbnailBuffer = new VCImageBuffer<uint>(ThumbnailWidth, ThumbnailHeight);
            if (_colorMapper.ImageType.IsInstanceOfType(img))
            {
                if (_colorMapper is IHasWindowLevel mapperWithWindowLevel && img is IHasHistogram hasHistogram)
                {
                    var histogram = hasHistogram.GetHistogram(511, 8);
                    mapperWithWindowLevel.WindowLevel = histogram.AutoLevel();
                }
                _colorMapper.Map(img, buffer);
                Resize(buffer, thumbnailBuffer);
            }

            return thumbnailBuffer;
        }

        private unsafe void Resize(IVCImageBuffer<uint> buffer, IVCImageBuffer<uint> dstBuffer)
        {
            fixed (uint* addr = buffer.AsArray())
            fixed (uint* dstAddr = dstBuffer.AsArray())
            {
                // Row bytes are the stride times 4, the size of one uint pixel, for both the
                // source and the destination.
                using (var pixmap = new SKPixmap(new SKImageInfo(buffer.Width, buffer.Height), new IntPtr(addr), buffer.Stride * 4))
                using (var resizedPixmap = new SKPixmap(new SKImageInfo(dstBuffer.Width, dstBuffer.Height), new IntPtr(dstAddr), dstBuffer.Stride * 4))
                {
                    // SKFilterQuality.None picks the nearest source pixels without smoothing, so
                    // thin details can drop out when a large image is reduced.
                    pixmap.ScalePixels(resizedPixmap, SKFilterQuality.None);
                }
            }
        }
    }
}
