/*
 * Color mapper for any base image whose Map leaves the output buffer untouched, so rendering
 * through it changes no pixels.
 */
using System;
using ObriTia.ImageHandling;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping
{
    public class FallbackColorMapper : IColorMapper
    {
        public Type ImageType => typeof(IBaseImage);

        public void Map(IBaseImage image, IVCImageBuffer<uint> output)
        {
        }
    }
}
