/*
 * Holds a read-only list of entries. Each entry pairs a material thickness with a CT tube voltage,
 * a scintillator and a filter.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts
{
    public class ThicknessToCtValues
    {
        /// <summary>
        /// Takes plain numbers and fixes their units: thickness is stored as millimetres and
        /// voltage as kilovolts, so 5.0 and 160.0 become 5 mm and 160 kV.
        /// </summary>
        public ThicknessToCtValues(double materialThicknessInMilliMeters, double tubeVoltageInKiloVolts,
            string scintillator, string filter)
        {
            MaterialThickness = new DistanceValue(materialThicknessInMilliMeters, DistanceUnit.MilliMeter);
            TubeVoltage = new VoltageValue(tubeVoltageInKiloVolts, VoltageUnit.KiloVolts);
            Scintillator = scintillator;
            Filter = filter;
        }

        public IQuantityValue<DistanceUnit> MaterialThickness { get; }

        public IQuantityValue<VoltageUnit> TubeVoltage { get; }

        public string Scintillator { get; }
        public string Filter { get; }
    }

    public interface ICtStandard
    {
        IReadOnlyList<ThicknessToCtValues> Values { get; }
    }
}
