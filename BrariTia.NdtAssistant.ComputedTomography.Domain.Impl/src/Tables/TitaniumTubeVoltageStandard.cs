/*
 * Titanium table with thresholds of 5, 10, 20, 30 and 50 mm; for example, 12 mm exceeds 5 and 10
 * but not 20, so the 225 kV row is chosen.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class TitaniumTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new[]
        {
            DefaultValues.Ct90Kv(5.0),
            DefaultValues.Ct160Kv(10.0),
            DefaultValues.Ct225Kv(20.0),
            DefaultValues.Ct300Kv(30.0),
            DefaultValues.Ct450Kv(50.0)
        };
    }
}
