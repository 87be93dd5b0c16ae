/*
 * Event data pairing a source image with a uint pixel buffer; both are fixed at construction,
 * read-only afterwards, and stored without null checks.
 */
using System;
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    public class ImageUpdatedEventArgs : EventArgs
    {
        public ImageUpdatedEventArgs(IBaseImage sourceImage, IVCImageBuffer<uint> rgbImage)
        {
            SourceImage = sourceImage;
            RgbImage = rgbImage;
        }

        public IBaseImage SourceImage { get; }

        public IVCImageBuffer<uint> RgbImage { get; }
    }
}
