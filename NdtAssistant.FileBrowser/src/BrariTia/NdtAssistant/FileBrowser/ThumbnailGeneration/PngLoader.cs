/*
 * Decodes an image file with Skia into a new 32-bit VCImageBuffer, after first asserting that the
 * file exists. CachingThumbnailSource uses it to read cached PNG thumbnails.
 */
using System;
using System.IO;
using SkiaSharp;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.ImageLoading;

namespace BrariTia.NdtAssistant.FileBrowser.ThumbnailGeneration
{
    public class PngLoader : IImageLoader<uint>
    {
        public unsafe IVCImageBuffer<uint> Open(String file)
        {
            Verify.Assert(File.Exists(file), $"File {file} does not exist.");

            using (var skImage = SKImage.FromEncodedData(file))
            {
                var buffer = new VCImageBuffer<uint>(skImage.Width, skImage.Height);
                fixed (uint* dataPtr = buffer.AsArray())
                {
                    // Pixels are converted to Skia's default color type, which matches how
                    // SaveThumbnail encoded them.
                    skImage.ReadPixels(new SKImageInfo(skImage.Width, skImage.Height), new IntPtr(dataPtr));
                }

                return buffer;
            }
        }
    }
}
