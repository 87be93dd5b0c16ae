/*
 * Checks that a path ends in a TIFF extension, then wraps the ushort buffer from the injected
 * loader in an Image16Slim. The loader does all of the file reading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObriTia.ImageHandling.ImageLoading;

namespace ObriTia.ImageHandling.Tiff
{
    public class GrayscaleTiffFactory : IImageFactory
    {
        private MonochromeTiff16ImageLoader _imageLoader;

        private static readonly string[] SupportedExtensions = new string[] { ".tif", ".tiff" };

        public GrayscaleTiffFactory(MonochromeTiff16ImageLoader imageLoader)
        {
            _imageLoader = imageLoader;
        }

        public IEnumerable<string> GetSupportedExtensions()
        {
            return SupportedExtensions;
        }

        public IBaseImage Read(string source)
        {
            // The extension is lowercased before the lookup, so ".TIF" passes too. The check runs
            // before the loader touches the file.
            Verify.Assert(GetSupportedExtensions().Contains(Path.GetExtension(source).ToLowerInvariant()),
                "Only supports files of type " + String.Join(", ", SupportedExtensions));

            return new Image16Slim(_imageLoader.Open(source));
        }
    }
}
