/*
 * Loads DICOM files as 16-bit images. Read checks the path's extension against the single
 * supported one, .dcm, and then wraps what the DICOM loader opens in an Image16Slim.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObriTia.ImageHandling;
using ObriTia.ImageHandling.Dicom;
using ObriTia.ImageHandling.ImageLoading;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.ImageLoading
{
    public class DicomFactory : IImageFactory
    {
        private readonly DicomImageLoader _imageLoader;

        public DicomFactory(DicomImageLoader imageLoader)
        {
            _imageLoader = imageLoader;
        }

        public IEnumerable<string> GetSupportedExtensions()
        {
            return SupportedExtensions;
        }


        public IBaseImage Read(string source)
        {
            // The extension is lowercased first, so .DCM passes. A failed check is reported
            // through Verify.Assert with the list of supported extensions.
            Verify.Assert(
                GetSupportedExtensions().Contains(Path.GetExtension(source).ToLowerInvariant()),
                $"Only supports files of type {string.Join(", ", SupportedExtensions)}");

            return new ObriTia.ImageHandling.Image16Slim(_imageLoader.Open(source));
        }

        private static readonly string[] SupportedExtensions = {".dcm"};
    }
}
