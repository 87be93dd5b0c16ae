using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Describes information of a ISO 17636:2 IQI staircases.
    /// </summary>
    public class Iso176362Iqis {

        /// <summary>
        /// Constructor for creating an ISO 17636:2 IQI staircases.
        /// </summary>
        /// <param name="tMaxInMm">The maximum thickness this standard is covering in MM.</param>
        /// <param name="singleWire">Number of the high contrast single wire.</param>
        /// <param name="holeNo">Number of the high contrast hole.</param>
        /// <param name="duplexWire">Number of the high contrast duplex wire.</param>
        public Iso176362Iqis(
            double tMaxInMm, 
            string singleWire, 
            string holeNo,
            string duplexWire)
        {
            // Only the upper thickness bound is stored, so the lower bound of this step comes from
            // the previous entry in whatever ordered list holds these steps.
            TMax = new DistanceValue(tMaxInMm, DistanceUnit.MilliMeter);
            // Wire, hole and duplex numbers are kept as strings, so they can hold labels that are
            // not plain integers and are never checked or parsed here.
            SingleWire = singleWire;
            HoleNo = holeNo;
            DuplexWire = duplexWire;
        }

        /// <summary>
        /// Gets the maximum thickness this standard is covering.
        /// </summary>
        public IQuantityValue<DistanceUnit> TMax { get; }

        /// <summary>
        /// Gets The number of the high contrast single wire.
        /// </summary>
        public string SingleWire { get; }

        /// <summary>
        /// Gets the number of the high contrast hole.
        /// </summary>
        public string HoleNo { get; }

        /// <summary>
        /// Gets the number of the high contrast duplex wire.
        /// </summary>
        public string DuplexWire { get; }
    }
}
