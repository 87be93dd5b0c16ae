/*
 * Builds six fixed tables of Iso176362Iqis rows, one for each pairing of single or double wall,
 * class A or class B, and source or detector side, with single wall appearing only on the source
 * side. Every row pairs a numeric thickness limit with three code strings in W, H and D order. The
 * constructor is the only place these readonly fields receive their arrays, and the other half of
 * this partial class reads them from there. Nothing is computed, because the values are literal
 * data. Any change means editing rows in place while keeping each table's limits ascending.
 */
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

// ReSharper disable once CheckNamespace
namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public partial class Iso176362Standard
    {
        /// <summary>
        /// Each field holds one table. Because the field is readonly, it keeps the array the
        /// constructor gave it, and the rows themselves are written only by the constructor below.
        /// </summary>
        private readonly Iso176362Iqis[] _singleWallClassASourceSideIqis;
        private readonly Iso176362Iqis[] _singleWallClassBSourceSideIqis;
        private readonly Iso176362Iqis[] _doubleWallClassASourceSideIqis;
        private readonly Iso176362Iqis[] _doubleWallClassBSourceSideIqis;
        /// <summary>
        /// Only double wall has detector-side tables; no field holds a single-wall detector-side
        /// table.
        /// </summary>
        private readonly Iso176362Iqis[] _doublewallClassADetectorSideIqis;
        private readonly Iso176362Iqis[] _doublewallClassBDetectorSideIqis;

        /// <summary>
        /// Allocates new arrays for all six tables on every construction, so two instances never
        /// share table storage. Under a first-limit-at-or-above scan of the single-wall class A
        /// table, a thickness of 3 passes the 2 row and stops at 3.5, giving W16, H4 and D10. A
        /// thickness of exactly 2 stops on the 2 row itself. Adjacent rows such as 7 and 10 carry
        /// identical strings but are kept as separate rows.
        /// </summary>
        public Iso176362Standard()
        {
            // Rows are written in ascending thickness order, and a lookup that scans for the first
            // limit at or above a thickness relies on that order.
            _singleWallClassASourceSideIqis = new[]
            {
                new Iso176362Iqis(1d, "W18", "H3", "D13"),
                new Iso176362Iqis(1.2d, "W18", "H3", "D12"),
                new Iso176362Iqis(1.5d, "W17", "H3", "D12"),
                new Iso176362Iqis(2d, "W17", "H3", "D11"),
                new Iso176362Iqis(3.5d, "W16", "H4", "D10"),
                new Iso176362Iqis(5d, "W15", "H5", "D10"),
                new Iso176362Iqis(6d, "W14", "H5", "D9"),
                new Iso176362Iqis(7d, "W14", "H6", "D9"),
                new Iso176362Iqis(10d, "W14", "H6", "D9"),
                new Iso176362Iqis(15d, "W12", "H7", "D8"),
                new Iso176362Iqis(24d, "W11", "H8", "D8"),
                new Iso176362Iqis(25d, "W11", "H9", "D8"),
                new Iso176362Iqis(30d, "W10", "H9", "D7"),
                new Iso176362Iqis(32d, "W10", "H10", "D7"),
                new Iso176362Iqis(40d, "W9", "H10", "D7"),
                new Iso176362Iqis(55d, "W8", "H11", "D7"),
                new Iso176362Iqis(60d, "W7", "H11", "D6"),
                new Iso176362Iqis(85d, "W7", "H12", "D6"),
                new Iso176362Iqis(100d, "W6", "H12", "D6"),
                new Iso176362Iqis(110d, "W6", "H13", "D6")
            };

            // The single-wall class B table has 17 rows and starts at 1.5 rather than 1. Its first
            // row's D value is the string D13+, stored verbatim with its plus sign. The 15 and 20
            // rows hold identical strings.
            _singleWallClassBSourceSideIqis = new[]
            {
                new Iso176362Iqis(1.5d, "W19", "H2", "D13+"),
                new Iso176362Iqis(2.5d, "W18", "H2", "D13"),
                new Iso176362Iqis(4d, "W17", "H3", "D13"),
                new Iso176362Iqis(7d, "W16", "H4", "D12"),
                new Iso176362Iqis(8d, "W15", "H4", "D12"),
                new Iso176362Iqis(12d, "W14", "H5", "D11"),
                new Iso176362Iqis(15d, "W13", "H6", "D10"),
                new Iso176362Iqis(20d, "W13", "H6", "D10"),
                new Iso176362Iqis(30d, "W12", "H7", "D10"),
                new Iso176362Iqis(35d, "W11", "H8", "D10"),
                new Iso176362Iqis(40d, "W10", "H8", "D10"),
                new Iso176362Iqis(45d, "W10", "H9", "D9"),
                new Iso176362Iqis(60d, "W9", "H9", "D9"),
                new Iso176362Iqis(65d, "W9", "H10", "D9"),
                new Iso176362Iqis(80d, "W8", "H10", "D9"),
                new Iso176362Iqis(100d, "W8", "H11", "D9"),
                new Iso176362Iqis(110d, "W8", "H12", "D9")
            };

            // The double-wall class A source-side table has the same first row as the single-wall
            // class A table, but its H values differ from 1.2 onward. It adds a 5.5 row, and from
            // 30 up every row carries H9. A thickness of 11 passes 10 and stops at 12, giving W13,
            // H8 and D8.
            _doubleWallClassASourceSideIqis = new[]
            {
                new Iso176362Iqis(1d, "W18", "H3", "D13"),
                new Iso176362Iqis(1.2d, "W18", "H4", "D12"),
                new Iso176362Iqis(1.5d, "W17", "H4", "D12"),
                new Iso176362Iqis(2d, "W17", "H4", "D11"),
                new Iso176362Iqis(3.5d, "W16", "H5", "D10"),
                new Iso176362Iqis(5d, "W15", "H6", "D10"),
                new Iso176362Iqis(5.5d, "W14", "H6", "D9"),
                new Iso176362Iqis(7d, "W14", "H7", "D9"),
                new Iso176362Iqis(10d, "W13", "H7", "D9"),
                new Iso176362Iqis(12d, "W13", "H8", "D8"),
                new Iso176362Iqis(18d, "W12", "H8", "D8"),
                new Iso176362Iqis(19d, "W11", "H8", "D8"),
                new Iso176362Iqis(30d, "W11", "H9", "D8"),
                new Iso176362Iqis(36d, "W10", "H9", "D7"),
                new Iso176362Iqis(40d, "W10", "H9", "D7"),
                new Iso176362Iqis(50d, "W9", "H9", "D7"),
                new Iso176362Iqis(55d, "W8", "H9", "D7"),
                new Iso176362Iqis(60d, "W8", "H9", "D6"),
                new Iso176362Iqis(85d, "W7", "H9", "D6"),
                new Iso176362Iqis(110d, "W6", "H9", "D6")
            };

            // The double-wall class B source-side table starts at 1 like the class A tables, not
            // at 1.5 like the other class B tables. Its first three rows all use D13+. From 25 up,
            // every row carries H8, so only W and D change across the thicker rows.
            _doubleWallClassBSourceSideIqis = new[]
            {
                new Iso176362Iqis(1d, "W19", "H2", "D13+"),
                new Iso176362Iqis(1.2d, "W19", "H3", "D13+"),
                new Iso176362Iqis(1.5d, "W18", "H3", "D13+"),
                new Iso176362Iqis(2.5d, "W18", "H3", "D13"),
                new Iso176362Iqis(4d, "W17", "H4", "D13"),
                new Iso176362Iqis(6d, "W16", "H5", "D12"),
                new Iso176362Iqis(8d, "W15", "H6", "D12"),
                new Iso176362Iqis(9d, "W15", "H6", "D11"),
                new Iso176362Iqis(11d, "W14", "H6", "D11"),
                new Iso176362Iqis(12d, "W14", "H7", "D11"),
                new Iso176362Iqis(15d, "W14", "H7", "D10"),
                new Iso176362Iqis(20d, "W13", "H7", "D10"),
                new Iso176362Iqis(25d, "W13", "H8", "D10"),
                new Iso176362Iqis(38d, "W12", "H8", "D10"),
                new Iso176362Iqis(40d, "W11", "H8", "D10"),
                new Iso176362Iqis(45d, "W11", "H8", "D9"),
                new Iso176362Iqis(55d, "W10", "H8", "D9"),
                new Iso176362Iqis(70d, "W9", "H8", "D9"),
                new Iso176362Iqis(100d, "W8", "H8", "D9"),
                new Iso176362Iqis(110d, "W7", "H8", "D9")
            };

            // The first five rows of the double-wall class A detector-side table, from 1 to 3.5,
            // match the single-wall class A source-side table exactly. The two tables split at the
            // 5 row, where this table has H4 instead of H5.
            _doublewallClassADetectorSideIqis = new[]
            {
                new Iso176362Iqis(1d, "W18", "H3", "D13"),
                new Iso176362Iqis(1.2d, "W18", "H3", "D12"),
                new Iso176362Iqis(1.5d, "W17", "H3", "D12"),
                new Iso176362Iqis(2d, "W17", "H3", "D11"),
                new Iso176362Iqis(3.5d, "W16", "H4", "D10"),
                new Iso176362Iqis(5d, "W15", "H4", "D10"),
                new Iso176362Iqis(9d, "W14", "H5", "D9"),
                new Iso176362Iqis(10d, "W14", "H6", "D9"),
                new Iso176362Iqis(14d, "W13", "H6", "D8"),
                new Iso176362Iqis(15d, "W13", "H7", "D8"),
                new Iso176362Iqis(22d, "W12", "H7", "D8"),
                new Iso176362Iqis(25d, "W11", "H8", "D8"),
                new Iso176362Iqis(36d, "W11", "H8", "D7"),
                new Iso176362Iqis(38d, "W11", "H9", "D7"),
                new Iso176362Iqis(48d, "W10", "H9", "D7"),
                new Iso176362Iqis(50d, "W9", "H9", "D7"),
                new Iso176362Iqis(55d, "W9", "H10", "D7"),
                new Iso176362Iqis(60d, "W9", "H10", "D6"),
                new Iso176362Iqis(85d, "W8", "H10", "D6"),
                new Iso176362Iqis(110d, "W7", "H10", "D6")
            };

            // The double-wall class B detector-side table has 19 rows, against 20 in four tables
            // and 17 in the single-wall class B table. It starts at 1.5 with a D13+ row. Every
            // table ends at 110, so no row has a larger limit.
            _doublewallClassBDetectorSideIqis = new[]
            {
                new Iso176362Iqis(1.5d, "W19", "H2", "D13+"),
                new Iso176362Iqis(2.5d, "W18", "H2", "D13"),
                new Iso176362Iqis(4d, "W17", "H3", "D13"),
                new Iso176362Iqis(5.5d, "W16", "H3", "D12"),
                new Iso176362Iqis(6d, "W16", "H4", "D12"),
                new Iso176362Iqis(8d, "W15", "H4", "D12"),
                new Iso176362Iqis(9.5d, "W15", "H4", "D11"),
                new Iso176362Iqis(12d, "W15", "H5", "D11"),
                new Iso176362Iqis(15d, "W14", "H5", "D10"),
                new Iso176362Iqis(18d, "W14", "H6", "D10"),
                new Iso176362Iqis(24d, "W13", "H6", "D10"),
                new Iso176362Iqis(30d, "W13", "H7", "D10"),
                new Iso176362Iqis(40d, "W12", "H7", "D10"),
                new Iso176362Iqis(45d, "W12", "H8", "D9"),
                new Iso176362Iqis(55d, "W11", "H8", "D9"),
                new Iso176362Iqis(60d, "W10", "H8", "D9"),
                new Iso176362Iqis(70d, "W10", "H9", "D9"),
                new Iso176362Iqis(100d, "W9", "H9", "D9"),
                new Iso176362Iqis(110d, "W8", "H9", "D9")
            };
        }
    }
}
