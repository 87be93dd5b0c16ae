/*
 * One table row pairing a wall thickness with the highest tube voltage allowed up to it; both
 * get-only values are set once in the constructor.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables
{
    internal class ThicknessVoltageValuePair
    {
        public ThicknessVoltageValuePair(DistanceValue wallThickness, VoltageValue tubeVoltage)
        {
            WallThickness = wallThickness;
            TubeVoltage = tubeVoltage;
        }

        public DistanceValue WallThickness { get; }
        public VoltageValue TubeVoltage { get; }
    }
}
