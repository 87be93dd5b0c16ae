/*
 * Autofac module that maps each image quality use case class to its contract interface, so
 * resolving an interface yields the matching implementation. The registrations use Autofac's
 * default lifetime, which creates a new instance per resolve. Constructor dependencies such as the
 * estimators, standard tables and AppStrings must be registered by other modules, or resolution
 * fails.
 */
using Autofac;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class ImageQualityUseCaseBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ConvertImageQualityIndicatorUseCase>()
                .As<IConvertImageQualityIndicatorUseCase>();

            builder.RegisterType<LookupIqiAstmE747SetUseCase>()
                .As<ILookupIqiAstmE747UseCase>();

            builder.RegisterType<LookupIqiIso192321UseCase>()
                .As<ILookupIqiIso192321UseCase>();

            builder.RegisterType<LookupIqiIso192322UseCase>()
                .As<ILookupIqiIso192322UseCase>();

            builder.RegisterType<LookupIqiIso192325UseCase>()
                .As<ILookupIqiIso192325UseCase>();

            builder.RegisterType<LookupIqiAstmE1742UseCase>()
                .As<ILookupIqiAstmE1742UseCase>();

            builder.RegisterType<EstimateIqiUseCase>()
                .As<IEstimateIqilUseCase>();
        }
    }
}
