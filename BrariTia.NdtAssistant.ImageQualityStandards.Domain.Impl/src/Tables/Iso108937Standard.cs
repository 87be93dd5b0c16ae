/*
 * Holds two fixed tables, class A and class B, whose rows pair a number with W, H and D
 * designation strings. Both tables are built once per instance in the constructor and exposed
 * read-only, and the first value rises down each table.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class Iso108937Standard
    {
        /// <summary>
        /// Sixteen rows running from 2 to 110. Neighbouring rows may repeat the same designations,
        /// as the rows for 8 and 10 do.
        /// </summary>
        private readonly List<Iso108937Iqis> _elementsClassA;
        private readonly List<Iso108937Iqis> _elementsClassB;

        public Iso108937Standard()
        {
            _elementsClassA = new List<Iso108937Iqis>
            {
                new Iso108937Iqis(2, "W17", "H3", "D11"),
                new Iso108937Iqis(3.5, "W16", "H4", "D10"),

                new Iso108937Iqis(5, "W15", "H5", "D10"),
                new Iso108937Iqis(6, "W14", "H5", "D9"),
                new Iso108937Iqis(8, "W13", "H6", "D9"),
                new Iso108937Iqis(10, "W13", "H6", "D9"),
                new Iso108937Iqis(15, "W12", "H7", "D8"),
                new Iso108937Iqis(24, "W11", "H8", "D8"),
                new Iso108937Iqis(25, "W11", "H9", "D8"),
                new Iso108937Iqis(30, "W10", "H9", "D7"),
                new Iso108937Iqis(32, "W10", "H10", "D7"),
                new Iso108937Iqis(40, "W9", "H10", "D7"),
                new Iso108937Iqis(55, "W8", "H11", "D7"),
                new Iso108937Iqis(60, "W7", "H11", "D6"),
                new Iso108937Iqis(65, "W7", "H12", "D6"),
                new Iso108937Iqis(110, "W7", "H12", "D6")
            };

            // Sixteen rows that start lower, at 1.5. Where a first value appears in both tables,
            // class B gives the higher W number: 2 gives W18 here against W17 in class A, and 60
            // gives W9 against W7. The designations are plain strings, so a suffix such as D13+ is
            // kept as written.
            _elementsClassB = new List<Iso108937Iqis>
            {
                new Iso108937Iqis(1.5, "W19", "H2", "D13+"),

                new Iso108937Iqis(2, "W18", "H2", "D13"),
                new Iso108937Iqis(2.5, "W18", "H2", "D13"),
                new Iso108937Iqis(3.5, "W17", "H3", "D13"),
                new Iso108937Iqis(4, "W17", "H3", "D13"),
                new Iso108937Iqis(6, "W16", "H4", "D12"),
                new Iso108937Iqis(8, "W15", "H4", "D12"),
                new Iso108937Iqis(12, "W14", "H5", "D11"),
                new Iso108937Iqis(20, "W13", "H6", "D10"),
                new Iso108937Iqis(30, "W12", "H7", "D10"),
                new Iso108937Iqis(35, "W11", "H8", "D10"),
                new Iso108937Iqis(40, "W10", "H8", "D10"),
                new Iso108937Iqis(45, "W10", "H9", "D9"),
                new Iso108937Iqis(60, "W9", "H9", "D9"),
                new Iso108937Iqis(65, "W9", "H10", "D9"),
                new Iso108937Iqis(110, "W8", "H10", "D9")
            };
        }

        /// <summary>
        /// Both properties return the lists themselves, not copies.
        /// </summary>
        public IReadOnlyList<Iso108937Iqis> ElementsClassA => _elementsClassA;
        public IReadOnlyList<Iso108937Iqis> ElementsClassB => _elementsClassB;
    }
}
