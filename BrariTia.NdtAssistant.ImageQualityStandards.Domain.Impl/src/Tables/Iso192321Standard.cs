/*
 * Lists 19 wires numbered 1 to 19 whose second value falls from 3.2 to 0.05 as the number rises,
 * and tags each wire with one or two of the sets W1, W6, W10 and W13.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class Iso192321Standard
    {
        /// <summary>
        /// Each set holds seven consecutive wires starting at the number in its name: W1 is 1 to 7,
        /// W6 is 6 to 12, W10 is 10 to 16 and W13 is 13 to 19. The overlaps differ in size, with
        /// two wires shared by W1 and W6, three by W6 and W10, and four by W10 and W13. Membership
        /// therefore comes from the combined tag, not from a fixed stride.
        /// </summary>
        public IReadOnlyList<Iso19232SingleWire> Elements { get; } = new[]
        {
            new Iso19232SingleWire(1, 3.2, Iso19232SingleWire.Iso19232Set.W1),
            new Iso19232SingleWire(2, 2.5, Iso19232SingleWire.Iso19232Set.W1),
            new Iso19232SingleWire(3, 2.0, Iso19232SingleWire.Iso19232Set.W1),
            new Iso19232SingleWire(4, 1.6, Iso19232SingleWire.Iso19232Set.W1),
            new Iso19232SingleWire(5, 1.25, Iso19232SingleWire.Iso19232Set.W1),
            new Iso19232SingleWire(6, 1.0, Iso19232SingleWire.Iso19232Set.W1 | Iso19232SingleWire.Iso19232Set.W6),
            new Iso19232SingleWire(7, 0.8, Iso19232SingleWire.Iso19232Set.W1 | Iso19232SingleWire.Iso19232Set.W6),
            new Iso19232SingleWire(8, 0.63, Iso19232SingleWire.Iso19232Set.W6),
            new Iso19232SingleWire(9, 0.5, Iso19232SingleWire.Iso19232Set.W6),
            new Iso19232SingleWire(10, 0.4, Iso19232SingleWire.Iso19232Set.W6 | Iso19232SingleWire.Iso19232Set.W10),
            new Iso19232SingleWire(11, 0.32, Iso19232SingleWire.Iso19232Set.W6 | Iso19232SingleWire.Iso19232Set.W10),
            new Iso19232SingleWire(12, 0.25, Iso19232SingleWire.Iso19232Set.W6 | Iso19232SingleWire.Iso19232Set.W10),
            new Iso19232SingleWire(13, 0.2, Iso19232SingleWire.Iso19232Set.W10 | Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(14, 0.16, Iso19232SingleWire.Iso19232Set.W10 | Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(15, 0.125, Iso19232SingleWire.Iso19232Set.W10 | Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(16, 0.1, Iso19232SingleWire.Iso19232Set.W10 | Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(17, 0.08, Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(18, 0.063, Iso19232SingleWire.Iso19232Set.W13),
            new Iso19232SingleWire(19, 0.05, Iso19232SingleWire.Iso19232Set.W13)
        };
    }
}
