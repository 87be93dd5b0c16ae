/*
 * Maps a specimen thickness to an indicator number using a fixed table of (indicator number,
 * minimum thickness in inches) rows. The lookup takes the last row whose minimum does not exceed
 * the given thickness, so the rows must stay sorted by rising thickness. A thickness below the
 * first row falls back to that first row.
 */
using System.Linq;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    internal class AstmE1025Table
    {
        private SizeThicknessValuePair[] _values = new SizeThicknessValuePair[]
        {

            new SizeThicknessValuePair(5, 0.25),
            new SizeThicknessValuePair(7, 0.35),
            new SizeThicknessValuePair(10, 0.5),
            new SizeThicknessValuePair(12, 0.625),
            new SizeThicknessValuePair(15, 0.75),
            new SizeThicknessValuePair(17, 0.85),

            new SizeThicknessValuePair(20, 1),
            new SizeThicknessValuePair(25, 1.25),
            new SizeThicknessValuePair(30, 1.5),
            new SizeThicknessValuePair(35, 1.75),
            new SizeThicknessValuePair(40, 2),
            new SizeThicknessValuePair(50, 2.5),
            new SizeThicknessValuePair(55, 2.75),

            new SizeThicknessValuePair(60,  3),
            new SizeThicknessValuePair(65, 3.25),
            new SizeThicknessValuePair(70, 3.5),
            new SizeThicknessValuePair(75, 3.75),
            new SizeThicknessValuePair(80, 4),

            new SizeThicknessValuePair(100,5),

            new SizeThicknessValuePair(120,6),
            
            new SizeThicknessValuePair(140,7),

            new SizeThicknessValuePair(160,8),

            new SizeThicknessValuePair(200,10),
            new SizeThicknessValuePair(240,12),
            new SizeThicknessValuePair(280,14)
        };

        public SizeThicknessValuePair GetForThickness(IQuantityValue<DistanceUnit> thickness)
        {
            // Example: 1.3 in matches rows up to 1.25 in and yields No. 25, and exactly 1.25 in
            // also yields 25. 0.1 in matches no row, so LastOrDefault gives null and the first
            // row, No. 5, is used. 20 in yields No. 280.
            return _values.LastOrDefault(i => i.MinimumSpecimenThickness.IsSmallerOrEqual(thickness)) ?? _values.First();
        }
    }

    internal class SizeThicknessValuePair
    {
        public SizeThicknessValuePair(int iqiNo, double thicknessInInch)
        {
            IqiNo = iqiNo;
            // Stored in inches whatever unit the caller used.
            MinimumSpecimenThickness = new DistanceValue(thicknessInInch, DistanceUnit.Inch);
        }

        public int IqiNo { get; }
        public IQuantityValue<DistanceUnit> MinimumSpecimenThickness { get; }
    }
}
