using Autofac.Core;

namespace BrariTia.NdtAssistant.Foundation.Multiplatform.DependencyInjection
{
    /// <summary>
    /// The Autofac module each platform supplies with its own registrations.
    /// </summary>
    public interface IPlatformModule : IModule
    {
    }
}
