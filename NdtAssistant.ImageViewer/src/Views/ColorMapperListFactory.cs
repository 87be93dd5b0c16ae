/*
 * Builds, once in the constructor, a fixed list pairing each of the four injected colour mappers
 * with a display name, in the order Grayscale, Viridis, Inferno, Turbo, and returns that same list
 * on every call.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.ImageViewer.Backend;
using BrariTia.NdtAssistant.ImageViewer.Backend.ColorMapping;
using BrariTia.NdtAssistant.ImageViewer.Backend.Contracts;

namespace BrariTia.NdtAssistant.ImageViewer.Views
{
    public class ColorMapperListFactory
    {
        private readonly IList<NamedValue<IColorMapper>> _colorMappers;

        public ColorMapperListFactory(GrayscaleColorMapper grayscaleColorMapper, 
                                      InfernoColorMapper infernoColorMapper, 
                                      ViridisColorMapper viridisColorMapper, 
                                      TurboColorMapper turboColorMapper)
        {
            // The list order, not the parameter order, sets how mappers are offered; Viridis comes
            // before Inferno here.
            _colorMappers =
                new List<NamedValue<IColorMapper>>()
                {
                    new NamedValue<IColorMapper>(grayscaleColorMapper, "Grayscale"),
                    new NamedValue<IColorMapper>(viridisColorMapper, "Viridis"),
                    new NamedValue<IColorMapper>(infernoColorMapper, "Inferno"),
                    new NamedValue<IColorMapper>(turboColorMapper, "Turbo")
                };
        }
        
        /// <summary>
        /// Returns the stored list itself, so entries a caller adds or removes are seen by every
        /// later caller.
        /// </summary>
        public IList<NamedValue<IColorMapper>> GetColorMappers()
        {
            return _colorMappers;
        }
    }
}
