/*
 * Converts a number from one unit to another within a single kind of quantity. The number and
 * source unit are wrapped in a quantity object, which is asked for the value in the target unit,
 * and the result goes to an output port. The generic base holds this whole flow. Each subclass
 * only supplies a factory for its quantity type, so supporting a new kind takes one subclass and
 * one registration. Every call logs the request and then the result.
 */
using System;
using Microsoft.Extensions.Logging;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;

namespace BrariTia.NdtAssistant.UnitConversion.UseCase.Impl
{
    internal abstract class UnitConversionUseCase<TUnit> : IUnitConversionUseCase<TUnit>
        where TUnit : Enum
    {
        /// <summary>
        /// Factory invoked once per Execute with the raw source value and unit; the quantity object
        /// it returns performs the actual unit arithmetic.
        /// </summary>
        private readonly Func<double, TUnit, IQuantityValue<TUnit>> _quantityUnitConstructor;
        private readonly ILogger _logger;

        protected UnitConversionUseCase(Func<double, TUnit, IQuantityValue<TUnit>> quantityUnitConstructor, ILogger logger)
        {
            _quantityUnitConstructor = quantityUnitConstructor;
            _logger = logger;
        }

        public void Execute(IGeneralConversionInput<TUnit> input, IGeneralConversionOutput<TUnit> output)
        {
            _logger.LogInformation($"[{GetType().Name}] Converting {input.GetSourceValue()} {input.GetSourceUnit()} to {input.GetTargetUnit()}.");

            // The source value is only interpreted through the quantity object, so conversion
            // rules live entirely in the value types, not here.
            var quantityValue = _quantityUnitConstructor.Invoke(input.GetSourceValue(), input.GetSourceUnit());
            var targetUnit = input.GetTargetUnit();
            var convertedValue = quantityValue.GetValueAs(input.GetTargetUnit());

            _logger.LogInformation($"[{GetType().Name}] Result is {convertedValue} {targetUnit}");
                
            // The value is passed together with its target unit so the output knows which unit the
            // number is expressed in.
            output.SetResult(convertedValue, targetUnit);
        }
    }

    internal class AngleConversionUseCase : UnitConversionUseCase<AngleUnit>
    {
        /// <summary>
        /// The lambda adapts the AngleValue constructor to the base class's factory signature; the
        /// other subclasses follow the same pattern.
        /// </summary>
        public AngleConversionUseCase(ILogger logger) : base((v, u) => new AngleValue(v, u), logger)
        {
        }
    }

    internal class DataUnitConversionUseCase : UnitConversionUseCase<DataUnit>
    {
        public DataUnitConversionUseCase(ILogger logger) : base((v, u) => new DataValue(v, u), logger)
        {
        }
    }

    internal class DistanceUnitConversionUseCase : UnitConversionUseCase<DistanceUnit>
    {
        public DistanceUnitConversionUseCase(ILogger logger) : base((v, u) => new DistanceValue(v, u), logger)
        {
        }
    }

    internal class TimeUnitConversionUseCase : UnitConversionUseCase<TimeUnit>
    {
        public TimeUnitConversionUseCase(ILogger logger) : base((v, u) => new TimeValue(v, u), logger)
        {
        }
    }

    internal class WeightUnitConversionUseCase : UnitConversionUseCase<WeightUnit>
    {
        public WeightUnitConversionUseCase(ILogger logger) : base((v, u) => new WeightValue(v, u), logger)
        {
        }
    }
}
