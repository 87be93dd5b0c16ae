/*
 * Zero-sized placeholder image used until a real image is loaded.
 */
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend
{
    public class NullImage : IBaseImage
    {
        public int Height => 0;

        public int Width => 0;
    }
}
