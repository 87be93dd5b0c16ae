using Autofac;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    public class ImageQualityDomainBootstrapper : global::Autofac.Module
    {
        /// <summary>
        /// Autofac's default lifetime applies, so each resolve creates a new estimator. The
        /// standard tables they take must also be resolvable from the container.
        /// </summary>
        protected override void Load(global::Autofac.ContainerBuilder builder)
        {
            builder.RegisterType<DuplexEstimator>().As<IDuplexEstimator>();
            builder.RegisterType<Api5LEstimator>().As<IApi5LEstimator>();
            builder.RegisterType<Iso108937Estimator>().As<IIso108937Estimator>();
            builder.RegisterType<Iso176362Estimator>().As<IIso176362Estimator>();
        }
    }
}
