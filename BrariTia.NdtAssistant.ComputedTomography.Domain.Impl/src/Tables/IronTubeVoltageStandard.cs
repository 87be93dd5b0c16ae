/*
 * Iron table with thresholds of 2, 4, 9, 16 and 26 mm, ascending as CtStandardSelector's scan
 * requires, mapped to the 90 through 450 kV presets.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class IronTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(2),
            DefaultValues.Ct160Kv(4),
            DefaultValues.Ct225Kv(9),
            DefaultValues.Ct300Kv(16),
            DefaultValues.Ct450Kv(26)
        };
    }
}
