/*
 * Autofac module that maps each computed tomography use case to its contract, so resolving either
 * interface from the container yields these classes.
 */
using Autofac;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.UseCase.Impl;

public class ComputedTomographyUseCaseBootstrapper : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder.RegisterType<CalculateProjectionUseCase>().As<ICalculateProjectionUseCase>();
        builder.RegisterType<EstimateTubeVoltageUseCase>().As<IEstimateTubeVoltageUseCase>();
    }
}
