/*
 * Autofac module that, when loaded into a container, maps the two calculation interfaces to their
 * implementations; no lifetime is set, so Autofac's default gives a new instance per resolve.
 */
using Autofac;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.Domain.Impl
{
    public class GeometricCalculationsDomainBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder
                .RegisterType<UnsharpnessCalculations>()
                .As<IUnsharpnessCalculations>();

            builder
                .RegisterType<MagnificationCalculations>()
                .As<IMagnificationCalculations>();
        }
    }
}
