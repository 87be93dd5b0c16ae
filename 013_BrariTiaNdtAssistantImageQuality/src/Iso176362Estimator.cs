using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Impl
{
    internal class Iso176362Estimator : IIso176362Estimator
    {
        private readonly Iso176362Standard _standard;

        public Iso176362Estimator(Iso176362Standard standard)
        {
            _standard = standard;
        }

        /// <summary>
        /// Picks the table by class, wall type and side, then the first row covering the weld
        /// thickness.
        /// </summary>
        public Iso176362Iqis GetIqisForT(IQuantityValue<DistanceUnit> weldThickness, IqiClass iqiClass, WallType wallType, Side side)
        {
            IReadOnlyList<Iso176362Iqis> iqis;
            switch (iqiClass)
            {
                // For single wall the side is ignored and the source side table is always used.
                case IqiClass.A when wallType == WallType.Single:
                    iqis = _standard.SingleWallClassASourceSideIqis;
                    break;
                case IqiClass.A when wallType == WallType.Double && side == Side.SourceSide:
                    iqis = _standard.DoubleWallClassASourceSideIqis;
                    break;
                case IqiClass.A when wallType == WallType.Double && side == Side.DetectorSide:
                    iqis = _standard.DoubleWallClassADetectorSideIqis;
                    break;
                case IqiClass.B when wallType == WallType.Single:
                    iqis = _standard.SingleWallClassBSourceSideIqis;
                    break;
                case IqiClass.B when wallType == WallType.Double && side == Side.SourceSide:
                    iqis = _standard.DoubleWallClassBSourceSideIqis;
                    break;
                case IqiClass.B when wallType == WallType.Double && side == Side.DetectorSide:
                    iqis = _standard.DoubleWallClassBDetectorSideIqis;
                    break;
                // Any other combination throws, including double wall with a side other than
                // source or detector.
                default:
                    throw new InvalidEnumArgumentException(nameof(iqiClass));
            }

            // Unlike the other estimators there is no upper bound check. A thickness above every
            // TMax makes First throw InvalidOperationException. Rows must be ordered by ascending
            // TMax.
            return iqis.First(iqi => weldThickness.IsSmallerOrEqual(iqi.TMax));
        }
    }
}
