using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.ImageResources
{
    /// <summary>
    /// Lets layouts name an embedded image by its file name, e.g. Filename=AppLogo.png.
    /// </summary>
    public class MarkupAppImage : IMarkupExtension<ImageSource>
    {
        public string Filename { get; set; } = string.Empty;

        public ImageSource ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource(NdtAssistantImages.ResourceNameOf(Filename), typeof(NdtAssistantImages).Assembly);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
