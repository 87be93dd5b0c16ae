/*
 * Autofac module that maps each of the three X-ray calculation use cases to its contract
 * interface. The default per-dependency lifetime gives a new instance on every resolve.
 */
using Autofac;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl
{
    public class XrayCalculationsUseCaseBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<EstimateDoseRateWithDistanceFromSourceUseCase>()
                .As<IEstimateDoseRateWithDistanceFromSourceUseCase>();

            builder.RegisterType<EstimateMinimumDistanceForDoseRateLimitUseCase>()
                .As<IEstimateMinimumDistanceForDoseRateLimitUseCase>();

            // Resolving this needs ITubeVoltageEstimator and non-generic ILogger registrations in
            // the same container.
            builder.RegisterType<EstimateTubeVoltageUseCase>()
                .As<IEstimateTubeVoltageUseCase>();
        }
    }
}
