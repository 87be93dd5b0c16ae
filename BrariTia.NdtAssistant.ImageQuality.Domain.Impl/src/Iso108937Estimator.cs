/*
 * Finds the Iso108937Iqis row for a thickness t in the injected Iso108937Standard. The class
 * selects one of two row lists, and t is checked against that list's largest TMax. The first row
 * in list order whose TMax is at least t is returned.
 */
using System;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    internal class Iso108937Estimator : IIso108937Estimator
    {
        private readonly Iso108937Standard _standard;

        public Iso108937Estimator(Iso108937Standard standard)
        {
            _standard = standard;
        }

        public Iso108937Iqis GetIqisForT(IQuantityValue<DistanceUnit> t, IqiClass iqiClass)
        {
            // Every class value other than ClassA, not only ClassB, selects the class B rows.
            var iqis = iqiClass == IqiClass.ClassA ? _standard.ElementsClassA : _standard.ElementsClassB;
            var maxT = iqis.Select(iqi => iqi.TMax).Max();
            Verify.Assert<ArgumentOutOfRangeException>(t.IsSmallerOrEqual(maxT), $"t should be smaller or equal {maxT.ToString(DistanceUnit.MilliMeter)}, but was {t.ToString(DistanceUnit.MilliMeter)}.");
            // Example: with rows in the order TMax 6 mm, then 12 mm, t = 8 mm returns the 12 mm
            // row.
            return iqis.First(iqi => t.IsSmallerOrEqual(iqi.TMax));
        }
    }
}
