/*
 * Chooses CT settings for a material and thickness by looking up that material's table and
 * returning the first row whose thickness threshold is not exceeded. The constructor fills a
 * dictionary with one table per supported material, and Get checks the thickness before scanning
 * the table in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Impl.Tables;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.Domain.Impl
{
    public class CtStandardSelector : ICtStandardSelector
    {
        /// <summary>
        /// Filled once in the constructor and only read afterwards, so each material maps to one
        /// shared table instance.
        /// </summary>
        private readonly Dictionary<Material, ICtStandard> _materialToStandard;

        public CtStandardSelector()
        {
            _materialToStandard = new Dictionary<Material, ICtStandard>();
            _materialToStandard.Add(Material.Aluminum, new AluminumTubeVoltageStandard());
            _materialToStandard.Add(Material.Acrylic, new AcrylicTubeVoltageStandard());
            _materialToStandard.Add(Material.Iron, new IronTubeVoltageStandard());
            _materialToStandard.Add(Material.Lead, new LeadTubeVoltageStandard());
            _materialToStandard.Add(Material.Nickel, new NickelTubeVoltageStandard());
            _materialToStandard.Add(Material.Titanium, new TitaniumTubeVoltageStandard());
            _materialToStandard.Add(Material.Tungsten, new TungstenTubeVoltageStandard());
            _materialToStandard.Add(Material.Zirkonia, new ZirkoniaTubeVoltageStandard());
            _materialToStandard.Add(Material.Water, new WaterTubeVoltageStandard());
        }

        public ThicknessToCtValues Get(Material material, IQuantityValue<DistanceUnit> materialThickness)
        {
            var standard = GetStandardFor(material);
            // The material lookup runs first, so an unknown material fails before the thickness is
            // checked; the cast requires a DistanceValue argument.
            if (((DistanceValue)materialThickness).IsNegative)
            {
                throw new InvalidOperationException($"{nameof(materialThickness)} should be positive, but was {materialThickness}.");
            }
            // Rejects thicknesses beyond the last row and attaches that row's tube voltage. This
            // also guarantees that the scan below stops inside the list.
            if (materialThickness.IsGreaterThan(standard.Values.Last().MaterialThickness))
            {
                throw new ArgumentOutOfRangeException(nameof(materialThickness), "Standard doesn't specify voltages for this high thicknessess.")
                {
                    Data = { { "MaximumVoltage", standard.Values.Last().TubeVoltage } }
                };
            }
            // The linear scan relies on rows ascending by thickness: for aluminum, 40 mm passes 25
            // and 35 and stops at the 50 mm row, giving 225 kV.
            int i = 0;
            while (materialThickness.IsGreaterThan(standard.Values[i].MaterialThickness))
            {
                ++i;
            }
            return standard.Values[i];
        }

        private ICtStandard GetStandardFor(Material material)
        {
            // A material with no table is reported through Verify.Assert with
            // NotImplementedException before the indexer runs.
            Verify.Assert<NotImplementedException>(_materialToStandard.ContainsKey(material), $"Values for {material} aren't implemented.");
            return _materialToStandard[material];
        }
    }
}
