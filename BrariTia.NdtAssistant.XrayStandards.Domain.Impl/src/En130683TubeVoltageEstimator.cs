/*
 * Returns the highest permitted tube voltage for a material and wall thickness. It picks the
 * aluminium or iron table, then returns the voltage of the first row whose thickness is not below
 * the given one. Unsupported materials, negative thicknesses and thicknesses beyond the last row
 * throw.
 */
using System;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.XrayStandards.Domain.Impl
{
    internal class En130683TubeVoltageEstimator : ITubeVoltageEstimator
    {
        readonly ITubeVoltageStandard _aluminumStandard;
        readonly ITubeVoltageStandard _ironStandard;

        public En130683TubeVoltageEstimator(AluminumTubeVoltageStandard aluminumStandard, IronTubeVoltageStandard ironStandard)
        {
            _aluminumStandard = aluminumStandard;
            _ironStandard = ironStandard;
        }

        public VoltageValue GetMaximumVoltage(Material material, DistanceValue wallThickness)
        {
            // This runs before the thickness checks, so an unsupported material throws even when
            // the thickness is negative.
            var standard = GetStandardFor(material);
            if (wallThickness.IsNegative) {
                throw new InvalidOperationException($"{nameof(wallThickness)} should be positive, but was {wallThickness}.");
            }
            // Rejecting these thicknesses guarantees that the scan below stops inside the list.
            // The table's top voltage is passed along in the exception's Data under
            // MaximumVoltage.
            if (wallThickness > standard.MaximumVoltages.Last().WallThickness) {
                var exception = new ArgumentOutOfRangeException("Standard doesn't specify voltages for this high thicknessess.");
                exception.Data.Add("MaximumVoltage", standard.MaximumVoltages.Last().TubeVoltage);
                throw exception;
            }
            var i = 0;
            // The scan relies on rows sorted by ascending thickness. For aluminium, 12 mm passes 5
            // and 10, stops at 15 and gives 55 kV, while exactly 10 mm gives 50 kV.
            while (wallThickness > standard.MaximumVoltages[i].WallThickness) {
                i++;
            }
            return standard.MaximumVoltages[i].TubeVoltage;
        }

        ITubeVoltageStandard GetStandardFor(Material material)
        {
            if (material == Material.Aluminium) {
                return _aluminumStandard;
            } else if (material == Material.Iron) {
                return _ironStandard;
            }
            throw new InvalidOperationException($"EN13068-3 doesn't specify {material}.");
        }
    }
}
