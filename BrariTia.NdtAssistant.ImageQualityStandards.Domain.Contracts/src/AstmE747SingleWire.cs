using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Describes information of a single wire according to the standard ASTM E747.
    /// </summary>
    public class AstmE747SingleWire {
        /// <summary>
        /// Constructor for creating a single wire.
        /// </summary>
        /// <param name="wireNo">The number of the wire.</param>
        /// <param name="diameterInMilliMeter">Diameter of the single wire in mm.</param>
        /// <param name="set">Assigned set of the single wire.</param>
        public AstmE747SingleWire(
            int wireNo,
            double diameterInMilliMeter,
            AstmE747Set set)
        {
            WireNo = wireNo;
            // Wrapping the raw double fixes the unit at millimetres; a value given in inches would
            // be stored wrong without any error.
            Diameter = new DistanceValue(diameterInMilliMeter, DistanceUnit.MilliMeter);
            // Set is a flags value, so one wire may belong to several sets at once, for example
            // SetA | SetB gives 3.
            Set = set;
        }

        /// <summary>
        /// The number of the wire.
        /// </summary>
        public int WireNo { get; }

        /// <summary>
        /// Diameter of the single wire in mm.
        /// </summary>
        public IQuantityValue<DistanceUnit> Diameter { get; }

        /// <summary>
        /// Assigned set of the single wire
        /// </summary>
        public AstmE747Set Set { get; }

        /// <summary>
        /// Describes the individual sets.
        /// </summary>
        [Flags]
        public enum AstmE747Set {
            /// <summary>
            /// The invariant label text is used instead of a localized one, so the set name reads
            /// the same in every language.
            /// </summary>
            [InvariantEnumMember("Set A")]
            SetA = 1,
            [InvariantEnumMember("Set B")]
            SetB = 2,
            [InvariantEnumMember("Set C")]
            SetC = 4,
            [InvariantEnumMember("Set D")]
            SetD = 8
        }
    }
}
