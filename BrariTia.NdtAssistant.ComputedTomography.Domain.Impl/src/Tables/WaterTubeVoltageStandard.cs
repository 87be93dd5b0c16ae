/*
 * Water table with thresholds of 100, 115, 130, 150 and 200 mm, so a 60 mm thickness falls on the
 * first, 90 kV row.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class WaterTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(100),
            DefaultValues.Ct160Kv(115),
            DefaultValues.Ct225Kv(130),
            DefaultValues.Ct300Kv(150),
            DefaultValues.Ct450Kv(200)
        };
    }
}
