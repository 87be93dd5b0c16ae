/*
 * Holds a fixed table of fifteen wire pairs, numbered 1 to 15, each built from two decimal values
 * that shrink as the number rises.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class Iso192325Standard
    {
        /// <summary>
        /// Each instance builds its own array. In every row the second value is about half the
        /// first: pair 1 takes 1.6 and 0.8, and pair 15 takes 0.064 and 0.032. Because pairs are
        /// listed in order, pair n sits at index n - 1.
        /// </summary>
        public IReadOnlyList<Iso19232WirePair> WirePairs { get; } = new[]
        {
            new Iso19232WirePair(1, 1.6, 0.8),
            new Iso19232WirePair(2, 1.26, 0.63),
            new Iso19232WirePair(3, 1.0, 0.5),
            new Iso19232WirePair(4, 0.8, 0.4),
            new Iso19232WirePair(5, 0.64, 0.32),
            new Iso19232WirePair(6, 0.5, 0.25),
            new Iso19232WirePair(7, 0.4, 0.2),
            new Iso19232WirePair(8, 0.32, 0.16),
            new Iso19232WirePair(9, 0.26, 0.13),
            new Iso19232WirePair(10, 0.2, 0.1),
            new Iso19232WirePair(11, 0.16, 0.08),
            new Iso19232WirePair(12, 0.13, 0.063),
            new Iso19232WirePair(13, 0.1, 0.05),
            new Iso19232WirePair(14, 0.08, 0.04),
            new Iso19232WirePair(15, 0.064, 0.032),
        };
    }
}
