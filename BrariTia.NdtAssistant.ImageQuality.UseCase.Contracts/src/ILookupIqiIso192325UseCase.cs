using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    /// <summary>
    /// ISO 19232-5 has one set only, so the lookup takes no input.
    /// </summary>
    public interface ILookupIqiIso192325UseCase
    {
        void Execute(ILookupIso192325Output output);
    }

    public interface ILookupIso192325Output
    {
        void SetElementsInSet(IEnumerable<Iso19232WirePair> wirePairs);
    }
}
