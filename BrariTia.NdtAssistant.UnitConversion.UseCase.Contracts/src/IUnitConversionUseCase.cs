using System;

namespace BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts
{
    /// <summary>
    /// Converts a value from one unit of a quantity to another unit of the same quantity.
    /// </summary>
    public interface IUnitConversionUseCase<TUnit> where TUnit : Enum
    {
        void Execute(IGeneralConversionInput<TUnit> input, IGeneralConversionOutput<TUnit> output);
    }

    public interface IGeneralConversionInput<TUnit> where TUnit : Enum
    {
        double GetSourceValue();

        TUnit GetSourceUnit();

        TUnit GetTargetUnit();
    }

    public interface IGeneralConversionOutput<TUnit> where TUnit : Enum
    {
        void SetResult(double value, TUnit unit);
    }
}
