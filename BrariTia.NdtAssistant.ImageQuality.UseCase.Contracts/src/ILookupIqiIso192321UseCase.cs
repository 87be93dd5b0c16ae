/*
 * Contract for listing the wires of one ISO 19232-1 set. The input picks the set by an Iso19232Set
 * value, and the output receives that set's wires as one sequence.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    public interface ILookupIqiIso192321UseCase
    {
        void Execute(ILookupIqiIso192321Input input, ILookupIqiIso192321Output output);
    }

    public interface ILookupIqiIso192321Input
    {
        Iso19232SingleWire.Iso19232Set GetSet();
    }

    public interface ILookupIqiIso192321Output
    {
        void SetWiresInSet(IEnumerable<Iso19232SingleWire> wires);
    }
}
