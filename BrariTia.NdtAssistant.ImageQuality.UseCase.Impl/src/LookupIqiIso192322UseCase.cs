/*
 * Selects the ISO 19232-2 table elements whose set flags include the requested set and passes the
 * query, still unevaluated, to the output.
 */
using System.Linq;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class LookupIqiIso192322UseCase : ILookupIqiIso192322UseCase
    {
        private readonly Iso192322Standard _iso192322;

        public LookupIqiIso192322UseCase(Iso192322Standard iso192322)
        {
            _iso192322 = iso192322;
        }

        public void Execute(ILookupIso192322Input input, ILookupIso192322Output output)
        {
            var requestedSet = input.GetSet();
            // HasFlag with a requested set of zero lets every element through. The filtering
            // itself happens only when the output iterates the query.
            var elementsInSet = _iso192322.Elements
                .Where(hole=>hole.Set.HasFlag(requestedSet));
            output.SetElementsInSet(elementsInSet);
        }
    }
}
