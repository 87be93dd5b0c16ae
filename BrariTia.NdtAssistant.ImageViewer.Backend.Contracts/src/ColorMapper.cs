using System;
using ObriTia.ImageHandling;

namespace BrariTia.NdtAssistant.ImageViewer.Backend.Contracts
{
    /// <summary>
    /// Implements the <see cref="IColorMapper.Map"/> method for a specific image type and exposes
    /// an additional overload for statically typed access.
    /// </summary>
    public abstract class ColorMapper<TImageType> : IColorMapper where TImageType : IBaseImage
    {
        /// <summary>
        /// Typed entry point that derived mappers implement; the untyped overload below forwards
        /// here once the runtime type has been checked.
        /// </summary>
        public abstract void Map(TImageType image, IVCImageBuffer<uint> output);

        public virtual void Map(IBaseImage image, IVCImageBuffer<uint> output)
        {
            // Fails with ArgumentException before the cast, so a mismatched image never reaches
            // the typed overload. A subclass of TImageType passes this check.
            Verify.Assert<ArgumentException>(ImageType.IsAssignableFrom(image.GetType()),
                $"Expected image of type {ImageType.Name}, but type was {image.GetType().Name}.");

            Map((TImageType)image, output);
        }

        /// <summary>
        /// Exposes TImageType so callers can pick a mapper matching the image's runtime type.
        /// </summary>
        public System.Type ImageType => typeof(TImageType);
    }
}
