using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables
{
    /// <summary>
    /// Iron limits, same ordering rule as the aluminium table: ascending thickness, each row an
    /// inclusive upper bound. Above 85 mm the estimator throws and reports 450 kV as the top limit.
    /// Example: 4 mm lies between 3.5 and 5 mm, so 110 kV.
    /// </summary>
    internal class IronTubeVoltageStandard : ITubeVoltageStandard
    {
        public IReadOnlyList<ThicknessVoltageValuePair> MaximumVoltages { get; } = new[]
        {
            new ThicknessVoltageValuePair(new DistanceValue(2, DistanceUnit.Millimeter),      new VoltageValue(90, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(3.5, DistanceUnit.Millimeter),    new VoltageValue(100, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(5, DistanceUnit.Millimeter),      new VoltageValue(110, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(7, DistanceUnit.Millimeter),      new VoltageValue(120, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(10, DistanceUnit.Millimeter),     new VoltageValue(135, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(15, DistanceUnit.Millimeter),     new VoltageValue(160, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(25, DistanceUnit.Millimeter),     new VoltageValue(210, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(32, DistanceUnit.Millimeter),     new VoltageValue(265, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(40, DistanceUnit.Millimeter),     new VoltageValue(315, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(55, DistanceUnit.Millimeter),     new VoltageValue(390, VoltageUnit.Kilovolt)),
            new ThicknessVoltageValuePair(new DistanceValue(85, DistanceUnit.Millimeter),    new VoltageValue(450, VoltageUnit.Kilovolt)),
        };
    }
}
