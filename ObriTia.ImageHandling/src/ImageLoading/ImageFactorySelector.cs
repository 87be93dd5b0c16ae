/*
 * Routes image reading to a factory chosen by file extension. The constructor builds an
 * extension-to-factory map from the supported extensions of every factory. Read checks that the
 * file exists, lowercases its extension and delegates to the mapped factory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObriTia.ImageHandling.ImageLoading
{
    public class ImageFactorySelector : IImageFactorySelector
    {
        private readonly IDictionary<string, IImageFactory> _imageFactories;

        public ImageFactorySelector(IEnumerable<IImageFactory> imageFactories)
        {
            _imageFactories = new Dictionary<string, IImageFactory>();
            // When two factories claim one extension, the one enumerated first keeps it, and later
            // claims are skipped instead of throwing.
            foreach (var factory in imageFactories)
                foreach (var extension in factory.GetSupportedExtensions())
                    if (!_imageFactories.ContainsKey(extension))
                        _imageFactories.Add(extension, factory);
        }

        public IEnumerable<string> GetSupportedExtensions()
        {
            return _imageFactories.Keys;
        }

        public IBaseImage Read(string source)
        {
            if (!File.Exists(source))
                throw new FileNotFoundException("Image does not exist, or path is not supported: " + source);

            // Path.GetExtension keeps the leading dot and ".TIF" becomes ".tif", so keys only
            // match when factories report them in lower case with the dot.
            var ext = Path.GetExtension(source).ToLowerInvariant();
            Verify.Assert<NotSupportedException>(GetSupportedExtensions().Contains(ext),
                "No handler registered for filetype " + ext);


            return _imageFactories[ext].Read(source);
        }
    }
}
