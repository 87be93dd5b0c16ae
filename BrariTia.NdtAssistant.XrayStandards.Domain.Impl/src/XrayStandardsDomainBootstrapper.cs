/*
 * Registers the estimator with Autofac under its interface, and both tables under their own
 * concrete types, so the estimator's constructor, which asks for those types, can be resolved.
 */
using Autofac;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl
{
    public class XrayStandardsDomainBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<En130683TubeVoltageEstimator>()
                .As<ITubeVoltageEstimator>();
            builder.RegisterType<AluminumTubeVoltageStandard>();
            builder.RegisterType<IronTubeVoltageStandard>();
        }
    }
}
