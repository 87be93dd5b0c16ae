/*
 * Lists the ASTM E747 wires that belong to a requested set by filtering the standard's wire table
 * on each wire's set flags.
 */
using System.Linq;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class LookupIqiAstmE747SetUseCase : ILookupIqiAstmE747UseCase
    {
        private readonly AstmE747Standard _astmE747;

        public LookupIqiAstmE747SetUseCase(AstmE747Standard astmE747)
        {
            _astmE747 = astmE747;
        }

        public void Execute(ILookupIqiAstmE747Input input, ILookupIqiAstmE747Output output)
        {
            var requestedSet = input.GetSet();
            // HasFlag keeps a wire when its Set contains every bit of requestedSet, so a zero
            // requestedSet matches every wire. The query is deferred until the output enumerates
            // it.
            var wiresInSet = _astmE747.Wires.Where(wire => wire.Set.HasFlag(requestedSet));
            output.SetWiresInSet(wiresInSet);
        }
    }
}
