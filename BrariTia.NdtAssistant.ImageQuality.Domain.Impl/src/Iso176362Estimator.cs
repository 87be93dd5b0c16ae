/*
 * Finds the Iso176362Iqis row for a weld thickness in the injected Iso176362Standard. The class,
 * wall type and side together choose one of six row lists. Single-wall requests ignore the side
 * and use the source-side list. The thickness is then checked against that list's largest TMax,
 * and the first row in list order that covers it is returned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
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

        public Iso176362Iqis GetIqisForT(IQuantityValue<DistanceUnit> weldThickness, IqiClass iqiClass, WallType wallType, Side side)
        {
            IReadOnlyList<Iso176362Iqis> iqis;
            // The cases are tried from top to bottom. Each when guard narrows on wall type and,
            // for double wall only, on side.
            switch (iqiClass)
            {
                // This case matches any side, including DetectorSide, and returns the source-side
                // rows.
                case IqiClass.ClassA when wallType == WallType.SingleWall:
                    iqis = _standard.SingleWallClassASourceSideIqis;
                    break;
                case IqiClass.ClassA when wallType == WallType.DoubleWall && side == Side.SourceSide:
                    iqis = _standard.DoubleWallClassASourceSideIqis;
                    break;
                case IqiClass.ClassA when wallType == WallType.DoubleWall && side == Side.DetectorSide:
                    iqis = _standard.DoubleWallClassADetectorSideIqis;
                    break;
                case IqiClass.ClassB when wallType == WallType.SingleWall:
                    iqis = _standard.SingleWallClassBSourceSideIqis;
                    break;
                case IqiClass.ClassB when wallType == WallType.DoubleWall && side == Side.SourceSide:
                    iqis = _standard.DoubleWallClassBSourceSideIqis;
                    break;
                case IqiClass.ClassB when wallType == WallType.DoubleWall && side == Side.DetectorSide:
                    iqis = _standard.DoubleWallClassBDetectorSideIqis;
                    break;
                // This is reached for a class other than ClassA or ClassB, and also for a known
                // class paired with a wall type or side that no case covers. In both situations
                // the exception names iqiClass.
                default:
                    throw new InvalidEnumArgumentException(nameof(iqiClass));
            }

            // Only the TMax values of the list chosen above are compared, so the same thickness
            // can pass for one list and fail for another.
            var maxT = iqis.Select(iqi => iqi.TMax).Max();
            // Rejects a thickness above the largest TMax, as the other estimators do, so First
            // below always finds a row. Rows must be ordered by ascending TMax.
            Verify.Assert<ArgumentOutOfRangeException>(weldThickness.IsSmallerOrEqual(maxT), $"t should be smaller or equal {maxT.ToString(DistanceUnit.MilliMeter)}, but was {weldThickness.ToString(DistanceUnit.MilliMeter)}.");
            // Example: rows in the order TMax 8, 12 and 20 mm with a 10 mm weld return the 12 mm
            // row.
            return iqis.First(iqi => weldThickness.IsSmallerOrEqual(iqi.TMax));
        }
    }
}
