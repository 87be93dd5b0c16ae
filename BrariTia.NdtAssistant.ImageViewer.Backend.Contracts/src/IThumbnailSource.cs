/*
 * Lists supported file extensions and reads a thumbnail for a source string into a uint pixel
 * buffer.
 */
using System.Collections.Generic;
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    public interface IThumbnailSource
    {
        IEnumerable<string> GetSupportedExtensions();

        IVCImageBuffer<uint> ReadThumbnail(string source);
    }
}
