/*
 * Acrylic table with thresholds of 95, 105, 120, 140 and 170 mm in ascending order, paired with
 * the 90, 160, 225, 300 and 450 kV presets.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class AcrylicTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(95.0),
            DefaultValues.Ct160Kv(105.0),
            DefaultValues.Ct225Kv(120.0),
            DefaultValues.Ct300Kv(140.0),
            DefaultValues.Ct450Kv(170.0)
        };
    }
}
