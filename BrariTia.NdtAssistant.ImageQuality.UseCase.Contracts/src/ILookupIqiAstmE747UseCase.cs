/*
 * Contract for listing the wires of one ASTM E747 set. The input picks the set by an AstmE747Set
 * value, and the output receives that set's wires as one sequence.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    public interface ILookupIqiAstmE747UseCase
    {
        void Execute(ILookupIqiAstmE747Input input, ILookupIqiAstmE747Output output);
    }

    public interface ILookupIqiAstmE747Input
    {
        AstmE747SingleWire.AstmE747Set GetSet();
    }

    public interface ILookupIqiAstmE747Output
    {
        void SetWiresInSet(IEnumerable<AstmE747SingleWire> wires);
    }
}
