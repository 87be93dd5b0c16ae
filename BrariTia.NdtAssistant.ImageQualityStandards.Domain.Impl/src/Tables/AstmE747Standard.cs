/*
 * Lists 21 wires numbered 1 to 21, with the second value rising from 0.08 to 8, and tags each wire
 * with the set or sets it belongs to. Sets A, B, C and D hold six wires each, and adjacent sets
 * share one wire: 6, 11 and 16.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class AstmE747Standard
    {
        /// <summary>
        /// Built once per instance as an array exposed through IReadOnlyList, ordered by wire
        /// number. The shared wires carry two set values combined with |, so a membership test must
        /// look for the set inside the combined value rather than compare for equality.
        /// </summary>
        public IReadOnlyList<AstmE747SingleWire> Wires { get; } = new[]
        {
            new AstmE747SingleWire(1, 0.08, AstmE747SingleWire.AstmE747Set.SetA), // Set A
            new AstmE747SingleWire(2, 0.1, AstmE747SingleWire.AstmE747Set.SetA), // Set A
            new AstmE747SingleWire(3, 0.13, AstmE747SingleWire.AstmE747Set.SetA), // Set A
            new AstmE747SingleWire(4, 0.16, AstmE747SingleWire.AstmE747Set.SetA), // Set A
            new AstmE747SingleWire(5, 0.2, AstmE747SingleWire.AstmE747Set.SetA), // Set A

            new AstmE747SingleWire(6, 0.25, AstmE747SingleWire.AstmE747Set.SetA | AstmE747SingleWire.AstmE747Set.SetB), // Set A and B
            new AstmE747SingleWire(7, 0.33, AstmE747SingleWire.AstmE747Set.SetB), // Set B
            new AstmE747SingleWire(8, 0.4, AstmE747SingleWire.AstmE747Set.SetB), // Set B
            new AstmE747SingleWire(9, 0.51, AstmE747SingleWire.AstmE747Set.SetB), // Set B
            new AstmE747SingleWire(10, 0.64, AstmE747SingleWire.AstmE747Set.SetB), // Set B

            new AstmE747SingleWire(11, 0.81, AstmE747SingleWire.AstmE747Set.SetB | AstmE747SingleWire.AstmE747Set.SetC),
            new AstmE747SingleWire(12, 1.02, AstmE747SingleWire.AstmE747Set.SetC),
            new AstmE747SingleWire(13, 1.27, AstmE747SingleWire.AstmE747Set.SetC),
            new AstmE747SingleWire(14, 1.6, AstmE747SingleWire.AstmE747Set.SetC),
            new AstmE747SingleWire(15, 2.03, AstmE747SingleWire.AstmE747Set.SetC),

            new AstmE747SingleWire(16, 2.5, AstmE747SingleWire.AstmE747Set.SetC | AstmE747SingleWire.AstmE747Set.SetD),
            new AstmE747SingleWire(17, 3.2, AstmE747SingleWire.AstmE747Set.SetD),
            new AstmE747SingleWire(18, 4.06, AstmE747SingleWire.AstmE747Set.SetD),
            new AstmE747SingleWire(19, 5.1, AstmE747SingleWire.AstmE747Set.SetD),
            new AstmE747SingleWire(20, 6.4, AstmE747SingleWire.AstmE747Set.SetD),
            new AstmE747SingleWire(21, 8, AstmE747SingleWire.AstmE747Set.SetD)
        };
    }
}
