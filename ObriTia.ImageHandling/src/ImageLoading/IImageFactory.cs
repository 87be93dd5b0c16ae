/*
 * Lists supported file extensions and reads a source string into an image.
 */
using System.Collections.Generic;

namespace ObriTia.ImageHandling.ImageLoading
{
    public interface IImageFactory
    {
        IEnumerable<string> GetSupportedExtensions();

        IBaseImage Read(string source);
    }
}
