/*
 * Registers each concrete conversion use case with Autofac under its closed generic interface.
 * Consumers can then resolve, say, IUnitConversionUseCase<AngleUnit> without access to the
 * internal classes.
 */
using Autofac;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.UnitConversion.UseCase.Impl
{
    public class UnitConversionUseCaseBootstrapper : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The container must be able to supply the ILogger that each use case constructor
            // requires.
            builder.RegisterType<AngleConversionUseCase>().As<IUnitConversionUseCase<AngleUnit>>();
            builder.RegisterType<DataUnitConversionUseCase>().As<IUnitConversionUseCase<DataUnit>>();
            builder.RegisterType<DistanceUnitConversionUseCase>().As<IUnitConversionUseCase<DistanceUnit>>();
            builder.RegisterType<TimeUnitConversionUseCase>().As<IUnitConversionUseCase<TimeUnit>>();
            builder.RegisterType<WeightUnitConversionUseCase>().As<IUnitConversionUseCase<WeightUnit>>();
        }
    }
}
