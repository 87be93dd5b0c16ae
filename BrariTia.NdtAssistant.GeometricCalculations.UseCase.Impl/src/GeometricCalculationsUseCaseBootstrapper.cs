/*
 * Autofac module that maps each of the five use-case interfaces to its implementation, so
 * registering the module with a container builder makes them resolvable by interface. Their
 * constructor dependencies, such as the calculation services and the logger, must be registered
 * elsewhere for resolution to succeed.
 */
using Autofac;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl
{
    public class GeometricCalculationsUseCaseBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<CalculateGeometricUnsharpnessUseCase>()
                .As<ICalculateGeometricUnsharpnessUseCase>();

            builder.RegisterType<CalculateImageUnsharpnessUseCase>()
                .As<ICalculateImageUnsharpnessUseCase>();

            builder.RegisterType<CalculateMagnificationUseCase>()
                .As<ICalculateMagnificationUseCase>();

            builder.RegisterType<CalculateOptimalMagnificationUseCase>()
                .As<ICalculateOptimalMagnificationUseCase>();

            builder.RegisterType<QuickCalculateUseCase>()
                .As<IQuickCalculateUseCase>();
        }
    }
}
