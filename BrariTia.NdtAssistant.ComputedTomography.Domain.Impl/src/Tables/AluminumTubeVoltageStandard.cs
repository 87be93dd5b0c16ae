/*
 * Aluminum table, read in order by CtStandardSelector: thicknesses of 25, 35, 50, 60 and 80 mm map
 * to the 90, 160, 225, 300 and 450 kV presets.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables
{
    public class AluminumTubeVoltageStandard : ICtStandard
    {
        public IReadOnlyList<ThicknessToCtValues> Values { get; } = new List<ThicknessToCtValues>
        {
            DefaultValues.Ct90Kv(25.0),
            DefaultValues.Ct160Kv(35.0),
            DefaultValues.Ct225Kv(50.0),
            DefaultValues.Ct300Kv(60.0),
            DefaultValues.Ct450Kv(80.0)
        };
    }
}
