/*
 * Nickel table with thresholds of 1.4, 3, 7, 13 and 20 mm. A thickness above 20 mm makes the
 * selector throw, reporting 450 kV as the maximum voltage.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class NickelTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(1.4),
            DefaultValues.Ct160Kv(3),
            DefaultValues.Ct225Kv(7),
            DefaultValues.Ct300Kv(13),
            DefaultValues.Ct450Kv(20)
        };
    }
}
