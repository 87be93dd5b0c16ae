/*
 * Exposes each of the six constructor-built arrays as a read-only list property. Each property
 * returns its field directly with no copy, so every read on one instance yields the same array
 * object.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public partial class Iso176362Standard
    {
        public IReadOnlyList<Iso176362Iqis> SingleWallClassASourceSideIqis => _singleWallClassASourceSideIqis;

        public IReadOnlyList<Iso176362Iqis> SingleWallClassBSourceSideIqis => _singleWallClassBSourceSideIqis;

        public IReadOnlyList<Iso176362Iqis> DoubleWallClassASourceSideIqis => _doubleWallClassASourceSideIqis;

        public IReadOnlyList<Iso176362Iqis> DoubleWallClassBSourceSideIqis => _doubleWallClassBSourceSideIqis;

        /// <summary>
        /// Reads the _doublewallClassADetectorSideIqis field, whose name is cased differently from
        /// this property's name.
        /// </summary>
        public IReadOnlyList<Iso176362Iqis> DoubleWallClassADetectorSideIqis => _doublewallClassADetectorSideIqis;

        public IReadOnlyList<Iso176362Iqis> DoubleWallClassBDetectorSideIqis => _doublewallClassBDetectorSideIqis;
    }
}
