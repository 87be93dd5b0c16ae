/*
 * Holds the iron rows as thickness/voltage pairs in millimetres and kilovolts, sorted by ascending
 * thickness as the estimator's scan requires. A fixed array serves as the read-only list.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables
{
    internal class IronTubeVoltageStandard : ITubeVoltageStandard
    {
        /// <summary>
        /// Thicknesses need not be whole millimetres. For example, 3 mm passes 2 and stops at 3.5
        /// for 100 kV, and 6 mm stops at 7 for 120 kV. Anything past 85 mm is rejected, with 450 kV
        /// reported as the table maximum.
        /// </summary>
        public IReadOnlyList<ThicknessVoltageValuePair> MaximumVoltages { get; } = new[]
        {
            new ThicknessVoltageValuePair(new DistanceValue(2, DistanceUnit.MilliMeter),      new VoltageValue(90, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(3.5, DistanceUnit.MilliMeter),    new VoltageValue(100, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(5, DistanceUnit.MilliMeter),      new VoltageValue(110, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(7, DistanceUnit.MilliMeter),      new VoltageValue(120, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(10, DistanceUnit.MilliMeter),     new VoltageValue(135, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(15, DistanceUnit.MilliMeter),     new VoltageValue(160, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(25, DistanceUnit.MilliMeter),     new VoltageValue(210, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(32, DistanceUnit.MilliMeter),     new VoltageValue(265, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(40, DistanceUnit.MilliMeter),     new VoltageValue(315, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(55, DistanceUnit.MilliMeter),     new VoltageValue(390, VoltageUnit.KiloVolts)),
            new ThicknessVoltageValuePair(new DistanceValue(85, DistanceUnit.MilliMeter),    new VoltageValue(450, VoltageUnit.KiloVolts)),
        };
    }
}
