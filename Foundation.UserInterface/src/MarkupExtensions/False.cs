using System;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions
{
    /// <summary>
    /// A boxed false, e.g. as a converter parameter.
    /// </summary>
    public class False : IMarkupExtension
    {
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return false;
        }
    }
}
