/*
 * Contract for listing the holes of one ISO 19232-2 set. The input picks the set by an
 * Iso19232Hole set value, and the output receives the holes as one sequence.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    public interface ILookupIqiIso192322UseCase
    {
        void Execute(ILookupIso192322Input input, ILookupIso192322Output output);
    }

    public interface ILookupIso192322Input
    {
        Iso19232Hole.Iso19232Set GetSet();
    }

    public interface ILookupIso192322Output
    {
        void SetElementsInSet(IEnumerable<Iso19232Hole> holes);
    }
}
