/*
 * Reads a material thickness and asks the E1742 standard table for two things: its reference
 * thickness T and the indicator thickness specification. It then writes T to the output together
 * with its 2T and 4T multiples.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class LookupIqiAstmE1742UseCase : ILookupIqiAstmE1742UseCase
    {
        private readonly AstmE1742Standard _e1742Standard;

        public LookupIqiAstmE1742UseCase(AstmE1742Standard e1742Standard)
        {
            _e1742Standard = e1742Standard;
        }


        public void Execute(ILookupIqiAstmE1742Input input, ILookupIqiAstmE1742Output output)
        {
            var materialThickness = input.GetMaterialThickness();
            var lookupT = _e1742Standard.GetT(materialThickness);
            // The multiples are computed in millimetres and wrapped back as millimetre values,
            // whatever unit GetT returned. For example, a T of 0.25 mm gives 2T = 0.5 mm and 4T =
            // 1.0 mm.
            var lookupTInMm = lookupT.GetValueAs(DistanceUnit.MilliMeter);

            output.SetAstm1742SpecifiedThickness(
                _e1742Standard.GetIndicatorThicknessSpecification(materialThickness));
            output.SetAstm17421T(lookupT);
            output.SetAstm17422T(new DistanceValue(2 * lookupTInMm, DistanceUnit.MilliMeter));
            output.SetAstm17424T(new DistanceValue(4 * lookupTInMm, DistanceUnit.MilliMeter));
        }
    }
}
