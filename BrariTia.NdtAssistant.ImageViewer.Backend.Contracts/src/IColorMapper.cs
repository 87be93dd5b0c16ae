/*
 * Declares a mapping from a source image into a caller-supplied uint buffer; ImageType names which
 * image type Map accepts.
 */
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    public interface IColorMapper
    {
        System.Type ImageType { get; }

        void Map(IBaseImage image, IVCImageBuffer<uint> output);
    }
}
