/*
 * Tungsten table with sub-millimeter steps up to 0.4 mm, then 1.3 and 3.5 mm, paired in ascending
 * order with the 90 to 450 kV presets.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class TungstenTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(0.2),
            DefaultValues.Ct160Kv(0.3),
            DefaultValues.Ct225Kv(0.4),
            DefaultValues.Ct300Kv(1.3),
            DefaultValues.Ct450Kv(3.5)
        };
    }
}
