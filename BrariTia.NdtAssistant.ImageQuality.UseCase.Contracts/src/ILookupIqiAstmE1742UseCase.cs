/*
 * Contract for looking up ASTM E1742 values for a material thickness. The output receives a
 * specified thickness and three further distances through SetAstm17421T, SetAstm17422T and
 * SetAstm17424T.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    public interface ILookupIqiAstmE1742UseCase
    {
        void Execute(ILookupIqiAstmE1742Input input, ILookupIqiAstmE1742Output output);
    }

    public interface ILookupIqiAstmE1742Input
    {
        IQuantityValue<DistanceUnit> GetMaterialThickness();
    }

    public interface ILookupIqiAstmE1742Output
    {
        void SetAstm1742SpecifiedThickness(IQuantityValue<DistanceUnit> thickness);

        void SetAstm17421T(IQuantityValue<DistanceUnit> t);

        void SetAstm17422T(IQuantityValue<DistanceUnit> t);

        void SetAstm17424T(IQuantityValue<DistanceUnit> t);
    }
}
