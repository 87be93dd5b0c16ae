/*
 * Builds a fixed table of nine Api5LIqis rows once per instance and hands it out read-only; going
 * down the rows, the first two values rise and the third falls.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class Api5LStandard
    {
        private readonly List<Api5LIqis> _elements;

        public Api5LStandard()
        {
            _elements = new List<Api5LIqis>
            {
                new Api5LIqis(8, 4, 14),
                new Api5LIqis(11, 5, 13),
                new Api5LIqis(14, 6, 12),
                new Api5LIqis(18, 7, 11),
                new Api5LIqis(25, 8, 10),
                new Api5LIqis(32, 9, 9),
                new Api5LIqis(41, 10, 8),
                new Api5LIqis(50, 11, 7),
                new Api5LIqis(110, 12, 6)
            };
        }

        /// <summary>
        /// Returns the same list on every call, in constructor order, without copying it.
        /// </summary>
        public IReadOnlyList<Api5LIqis> Elements => _elements;
    }
}
