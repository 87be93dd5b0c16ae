/*
 * Holds the aluminium rows as thickness/voltage pairs in millimetres and kilovolts, sorted by
 * ascending thickness, which the estimator's forward scan requires.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables
{
    internal class AluminumTubeVoltageStandard : ITubeVoltageStandard
    {
        /// <summary>
        /// Each row is an upper thickness bound: a wall thicker than the previous row, up to and
        /// including this one, maps to its voltage. So 0 to 5 mm gives 45 kV, 30 mm gives 75 kV,
        /// and anything past 120 mm is rejected with 160 kV reported as the table maximum. Rows
        /// placed out of order would be matched wrongly, because the scan stops at the first row
        /// that is not thinner than the wall.
        /// </summary>
        public IReadOnlyList<ThicknessVoltageValuePair> MaximumVoltages { get; } = new List<ThicknessVoltageValuePair>
        {
            new ThicknessVoltageValuePair(new DistanceValue(5, DistanceUnit.MilliMeter),      new VoltageValue(45, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(10, DistanceUnit.MilliMeter),     new VoltageValue(50, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(15, DistanceUnit.MilliMeter),     new VoltageValue(55, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(25, DistanceUnit.MilliMeter),     new VoltageValue(65, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(35, DistanceUnit.MilliMeter),     new VoltageValue(75, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(45, DistanceUnit.MilliMeter),     new VoltageValue(85, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(55, DistanceUnit.MilliMeter),     new VoltageValue(95, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(70, DistanceUnit.MilliMeter),   new VoltageValue(110, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(85, DistanceUnit.MilliMeter),   new VoltageValue(125, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(100, DistanceUnit.MilliMeter),  new VoltageValue(140, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(120, DistanceUnit.MilliMeter),  new VoltageValue(160, VoltageUnit.KiloVolts))
        };
    }
}
