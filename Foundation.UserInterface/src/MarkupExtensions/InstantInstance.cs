using System;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.Foundation.UserInterface.MarkupExtensions
{
    /// <summary>
    /// Creates a new instance of Type, e.g. a converter, without a resource entry.
    /// </summary>
    public class InstantInstance : IMarkupExtension
    {
        public Type? Type { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Activator.CreateInstance(Type!)!;
        }
    }
}
