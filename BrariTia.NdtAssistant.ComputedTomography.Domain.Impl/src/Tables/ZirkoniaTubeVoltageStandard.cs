/*
 * Zirkonia table with thresholds of 1.1, 2.4, 6, 15 and 30 mm; a 10 mm part passes 1.1, 2.4 and 6
 * and stops at the 15 mm, 300 kV row.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class ZirkoniaTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(1.1),
            DefaultValues.Ct160Kv(2.4),
            DefaultValues.Ct225Kv(6),
            DefaultValues.Ct300Kv(15),
            DefaultValues.Ct450Kv(30)
        };
    }
}
