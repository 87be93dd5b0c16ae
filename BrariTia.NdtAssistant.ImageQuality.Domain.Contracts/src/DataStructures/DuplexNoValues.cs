/*
 * Fixed table that ties each duplex level to an image resolution in micrometers, from 800 µm for
 * Duplex1D down to 32 µm for Duplex15D, so a higher level stands for finer detail. The DuplexNo
 * enum names the levels, and each static field holds one shared ImageResolutionValue per level.
 * ToDictionary joins the two so callers can look up a resolution by level.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures
{
    public static class DuplexNoValues
    {
        /// <summary>
        /// Members are declared coarsest first, so their underlying integers run from 0 for
        /// Duplex1D to 15 for D15plus, and enum comparisons order the levels by fineness.
        /// </summary>
        public enum DuplexNo
        {
            Duplex1D,
            Duplex2D,
            Duplex3D,
            Duplex4D,
            Duplex5D,
            Duplex6D,
            Duplex7D,
            Duplex8D,
            Duplex9D,
            Duplex10D,
            Duplex11D,
            Duplex12D,
            Duplex13D,
            Duplex14D,
            Duplex15D,
            /// <summary>
            /// Finer than 15D; it has no resolution in the table below.
            /// </summary>
            D15plus
        }

        /// <summary>
        /// Each field is created once and shared by all readers. The values fall by about half
        /// every three levels: for example 800, 400, 200, 100 and 50 µm for levels 1, 4, 7, 10 and
        /// 13. Read in line pairs per millimeter, Duplex1D gives 500 / 800 = 0.625.
        /// </summary>
        public static readonly IQuantityValue<ImageResolutionUnit> Duplex1D =
            new ImageResolutionValue(800, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex2D =
            new ImageResolutionValue(630, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex3D =
            new ImageResolutionValue(500, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex4D =
            new ImageResolutionValue(400, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex5D =
            new ImageResolutionValue(320, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex6D =
            new ImageResolutionValue(250, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex7D =
            new ImageResolutionValue(200, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex8D =
            new ImageResolutionValue(160, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex9D =
            new ImageResolutionValue(130, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex10D =
            new ImageResolutionValue(100, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex11D =
            new ImageResolutionValue(80, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex12D =
            new ImageResolutionValue(63, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex13D =
            new ImageResolutionValue(50, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex14D =
            new ImageResolutionValue(40, ImageResolutionUnit.ResolutionInMicrometer);

        public static readonly IQuantityValue<ImageResolutionUnit> Duplex15D =
            new ImageResolutionValue(32, ImageResolutionUnit.ResolutionInMicrometer);

        /// <summary>
        /// Builds a new dictionary on every call, so a caller can change its copy without affecting
        /// other callers, but the values are the shared fields above. It holds 15 entries and has
        /// no entry for D15plus, so the indexer throws KeyNotFoundException for that level and
        /// TryGetValue returns false.
        /// </summary>
        public static System.Collections.Generic.Dictionary<DuplexNo, IQuantityValue<ImageResolutionUnit>> ToDictionary()
        {
            return new System.Collections.Generic.Dictionary<DuplexNo, IQuantityValue<ImageResolutionUnit>>()
            {
                {DuplexNo.Duplex1D , Duplex1D},
                {DuplexNo.Duplex2D , Duplex2D},
                {DuplexNo.Duplex3D , Duplex3D},
                {DuplexNo.Duplex4D , Duplex4D},
                {DuplexNo.Duplex5D , Duplex5D},
                {DuplexNo.Duplex6D , Duplex6D},
                {DuplexNo.Duplex7D , Duplex7D},
                {DuplexNo.Duplex8D , Duplex8D},
                {DuplexNo.Duplex9D , Duplex9D},
                {DuplexNo.Duplex10D , Duplex10D},
                {DuplexNo.Duplex11D , Duplex11D},
                {DuplexNo.Duplex12D , Duplex12D},
                {DuplexNo.Duplex13D , Duplex13D},
                {DuplexNo.Duplex14D , Duplex14D},
                {DuplexNo.Duplex15D , Duplex15D},
            };
        }

    }
}
