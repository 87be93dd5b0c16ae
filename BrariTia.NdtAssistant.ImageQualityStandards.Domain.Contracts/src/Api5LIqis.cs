using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Describes information of a API 5L IQI staircases.
    /// </summary>
    public class Api5LIqis {
        /// <summary>
        /// Constructor for creating an API 5L IQI staircases.
        /// </summary>
        /// <param name="zMaxInMm">The maximum z value this standard is covering in mm.</param>
        /// <param name="singleWireA">Number of the high contrast single wire without A suffix.</param>
        /// <param name="singleWireW">Number of the high contrast single wire wire with W suffix.</param>
        public Api5LIqis(
            double zMaxInMm,
            int singleWireA,
            int singleWireW)
        {
            // The value is stored with its unit, so callers compare against ZMax through the
            // unit-aware quantity rather than a raw millimetre number. Nothing here checks that it
            // is positive.
            ZMax = new DistanceValue(zMaxInMm, DistanceUnit.MilliMeter);
            // The two wire numbers are kept as separate integers, so the suffix is not part of
            // either stored value and must be added when shown.
            SingleWireA = singleWireA;
            SingleWireW = singleWireW;
        }

        /// <summary>
        /// Gets the maximum z value this standard is covering.
        /// </summary>
        public IQuantityValue<DistanceUnit> ZMax { get; }

        /// <summary>
        /// Gets the number of the high contrast single wire without A suffix.
        /// </summary>
        public int SingleWireA { get; }

        /// <summary>
        /// Gets the number of the high contrast single wire with W suffix.
        /// </summary>
        public int SingleWireW { get; }
    }
}
