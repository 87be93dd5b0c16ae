/*
 * Registers the CT standard selector and the projection calculations with Autofac under their
 * interfaces; Autofac's default lifetime creates a new instance per resolve.
 */
using Autofac;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl
{
    public class ComputedTomographyDomainBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CtStandardSelector>()
                .As<ICtStandardSelector>();
            builder.RegisterType<ProjectionCalculations>()
                .As<IProjectionCalculations>();
        }
    }
}
