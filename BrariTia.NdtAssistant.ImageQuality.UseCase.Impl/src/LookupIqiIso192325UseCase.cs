/*
 * Hands the whole wire pair collection of the ISO 19232-5 table to the output without filtering,
 * because Execute takes no input and so has no set to select on.
 */
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class LookupIqiIso192325UseCase : ILookupIqiIso192325UseCase
    {
        private readonly Iso192325Standard _iso192325;

        public LookupIqiIso192325UseCase(Iso192325Standard iso192325)
        {
            _iso192325 = iso192325;
        }

        public void Execute(ILookupIso192325Output output)
        {
            var wirePairs = _iso192325.WirePairs;
            output.SetElementsInSet(wirePairs);
        }
    }
}
