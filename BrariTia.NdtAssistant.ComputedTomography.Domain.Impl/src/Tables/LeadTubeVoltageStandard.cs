/*
 * Lead table with thin early thresholds of 0.3, 0.5 and 0.7 mm, then 2 and 5 mm; a 1 mm part
 * selects the 300 kV row.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class LeadTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(0.3),
            DefaultValues.Ct160Kv(0.5),
            DefaultValues.Ct225Kv(0.7),
            DefaultValues.Ct300Kv(2.0),
            DefaultValues.Ct450Kv(5.0)
        };
    }
}
