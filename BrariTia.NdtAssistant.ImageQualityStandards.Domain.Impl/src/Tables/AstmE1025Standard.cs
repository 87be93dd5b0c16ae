using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    /// <summary>
    /// ASTM E1025 lookups. Both methods pick their row through AstmE1025Table.GetForThickness.
    /// </summary>
    public class AstmE1025Standard
    {
        private AstmE1025Table _table = new AstmE1025Table();

        public int GetIndicatorNo(IQuantityValue<DistanceUnit> materialThickness)
        {
            var sizeThicknessValuePair = _table.GetForThickness(materialThickness);
            return sizeThicknessValuePair.IqiNo;
        }

        public IQuantityValue<DistanceUnit> GetT(IQuantityValue<DistanceUnit> materialThickness)
        {
            var sizeThicknessValuePair = _table.GetForThickness(materialThickness);
            // The indicator number is read as thousandths of an inch. For example, No. 20 gives
            // 0.020 in, and No. 5 gives 0.005 in.
            var tInInch = sizeThicknessValuePair.IqiNo / 1000.0;
            // Keeps T at 0.01 in or more.
            if (tInInch < 0.01)
                tInInch = 0.01;

            return new DistanceValue(tInInch, DistanceUnit.Inch);
        }
    }
}
