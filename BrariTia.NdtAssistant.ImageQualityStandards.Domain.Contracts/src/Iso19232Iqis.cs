using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts
{
    /// <summary>
    /// Describes information of a hole according to the standard ISO 19232.
    /// </summary>
    public class Iso19232Hole {
        /// <summary>
        /// Constructor for creating a hole.
        /// </summary>
        /// <param name="wireNo">The number of the wire.</param>
        /// <param name="diameterInMillimeter">Diameter of the hole in mm.</param>
        /// <param name="set">Assigned set of the hole.</param>
        public Iso19232Hole(
            int wireNo,
            double diameterInMillimeter,
            Iso19232Set set)
        {
            // The hole's number is held in WireNo, so code reading holes uses the same member name
            // as the single wire class.
            WireNo = wireNo;
            Diameter = new DistanceValue(diameterInMillimeter, DistanceUnit.MilliMeter);
            // Set is a flags value, so a hole may belong to several sets at once; H1 | H6 gives 3.
            Set = set;
        }

        /// <summary>
        /// The number of the wire.
        /// </summary>
        public int WireNo { get; }

        /// <summary>
        /// Diameter of the hole in mm.
        /// </summary>
        public IQuantityValue<DistanceUnit> Diameter { get;  }

        /// <summary>
        /// Assigned set of the hole
        /// </summary>
        public Iso19232Set Set { get; }

        /// <summary>
        /// Describes the individual sets.
        /// </summary>
        [Flags]
        public enum Iso19232Set {
            /// <summary>
            /// This nested enum shares its name with the one inside Iso19232SingleWire but is a
            /// different type, so the two can't be assigned to each other without a cast.
            /// </summary>
            H1 = 1,
            H6 = 2,
            H10 = 4,
            /// <summary>
            /// Values are powers of two so combinations stay distinct; a further set needs 16.
            /// </summary>
            H13 = 8
        }
    }

    /// <summary>
    /// Describes information of a single wire according to the standard ISO 19232.
    /// </summary>
    public class Iso19232SingleWire {
        /// <summary>
        /// Constructor for creating a single wire.
        /// </summary>
        /// <param name="wireNo">The number of the wire.</param>
        /// <param name="diameterInMillimeter">Diameter of the single wire in mm.</param>
        /// <param name="set">Assigned set of the single wire.</param>
        public Iso19232SingleWire(
            int wireNo,
            double diameterInMillimeter,
            Iso19232Set set)
        {
            WireNo = wireNo;
            Diameter = new DistanceValue(diameterInMillimeter, DistanceUnit.MilliMeter);
            // Set is a flags value, so a wire may belong to several sets; W6 | W10 gives 6.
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
        public Iso19232Set Set { get; }

        /// <summary>
        /// Describes the individual sets.
        /// </summary>
        [Flags]
        public enum Iso19232Set {
            W1 = 1,
            W6 = 2,
            W10 = 4,
            /// <summary>
            /// Values are powers of two so combinations stay distinct; a further set needs 16.
            /// </summary>
            W13 = 8
        }
    }

    /// <summary>
    /// Describes the properties of a wire pair.
    /// </summary>
    public class Iso19232WirePair {
        /// <summary>
        /// Constructor for creating an wire pair.
        /// </summary>
        public Iso19232WirePair(
            int elementNo,
            double unsharpnessInMillimeter, 
            double diameterInMillimeter)
        {
            // Unsharpness and wire diameter are taken as separate arguments in that order;
            // swapping them compiles silently because both are doubles in millimetres.
            ElementNo = elementNo;
            // Both lengths are stored with the millimetre unit, so later comparisons are
            // unit-aware, but no link between the two values is checked here.
            Unsharpness = new DistanceValue(unsharpnessInMillimeter, DistanceUnit.MilliMeter);
            Diameter = new DistanceValue(diameterInMillimeter, DistanceUnit.MilliMeter);
        }

        /// <summary>
        /// Gets the number of the element.
        /// </summary>
        public int ElementNo {  get; }

        /// <summary>
        /// Gets the unsharpness of the wire pair in mm.
        /// </summary>
        public IQuantityValue<DistanceUnit> Unsharpness { get; }

        /// <summary>
        /// Gets the diameter of an wire in this pair in mm.
        /// </summary>
        public IQuantityValue<DistanceUnit> Diameter { get; }
    }
}
