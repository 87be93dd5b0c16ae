/*
 * Filters the ISO 19232-1 element table down to the wires whose set flags include the requested
 * set, then hands the resulting sequence to the output.
 */
using System.Linq;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class LookupIqiIso192321UseCase : ILookupIqiIso192321UseCase
    {
        private readonly Iso192321Standard _iso192321;

        public LookupIqiIso192321UseCase(Iso192321Standard iso192321)
        {
            _iso192321 = iso192321;
        }

        public void Execute(ILookupIqiIso192321Input input, ILookupIqiIso192321Output output)
        {
            var requestedSet = input.GetSet();
            // Where is lazy, so the filter runs whenever the output enumerates the sequence, not
            // here. A wire carrying several set bits is returned for each of those sets.
            var wiresInSet = _iso192321.Elements
                .Where(wire => wire.Set.HasFlag(requestedSet));
            output.SetWiresInSet(wiresInSet);
        }
    }
}
