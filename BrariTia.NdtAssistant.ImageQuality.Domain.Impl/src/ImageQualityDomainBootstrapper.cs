/*
 * Autofac module that binds each of the four estimators to its interface. The container supplies
 * their standard-table constructor arguments when an estimator is resolved.
 */
using Autofac;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    public class ImageQualityDomainBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // These registrations use the default Autofac lifetime, so each resolve builds a new
            // estimator.
            builder.RegisterType<DuplexEstimator>().As<IDuplexEstimator>();
            builder.RegisterType<Api5LEstimator>().As<IApi5LEstimator>();
            builder.RegisterType<Iso108937Estimator>().As<IIso108937Estimator>();
            builder.RegisterType<Iso176362Estimator>().As<IIso176362Estimator>();
        }
    }
}
