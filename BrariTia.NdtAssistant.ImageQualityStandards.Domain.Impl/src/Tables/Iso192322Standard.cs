/*
 * Lists 18 holes numbered 1 to 18 whose second value rises from 0.125 to 6.3, and tags each hole
 * with one or two of the sets H1, H6, H10 and H13.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    public class Iso192322Standard
    {
        /// <summary>
        /// Built once per instance in hole-number order. Each set holds six consecutive holes: H1
        /// is 1 to 6, H6 is 5 to 10, H10 is 9 to 14 and H13 is 13 to 18. Adjacent sets share two
        /// holes, which carry both tags combined with |.
        /// </summary>
        public IReadOnlyList<Iso19232Hole> Elements { get; } = new[]
        {
            new Iso19232Hole(1, 0.125, Iso19232Hole.Iso19232Set.H1),
            new Iso19232Hole(2, 0.16, Iso19232Hole.Iso19232Set.H1),
            new Iso19232Hole(3, 0.20, Iso19232Hole.Iso19232Set.H1),
            new Iso19232Hole(4, 0.25, Iso19232Hole.Iso19232Set.H1),
            new Iso19232Hole(5, 0.32, Iso19232Hole.Iso19232Set.H1 | Iso19232Hole.Iso19232Set.H6),
            new Iso19232Hole(6, 0.40, Iso19232Hole.Iso19232Set.H1 | Iso19232Hole.Iso19232Set.H6),
            new Iso19232Hole(7, 0.50, Iso19232Hole.Iso19232Set.H6),
            new Iso19232Hole(8, 0.63, Iso19232Hole.Iso19232Set.H6),
            new Iso19232Hole(9, 0.80, Iso19232Hole.Iso19232Set.H6 | Iso19232Hole.Iso19232Set.H10),
            new Iso19232Hole(10, 1.0, Iso19232Hole.Iso19232Set.H6 | Iso19232Hole.Iso19232Set.H10),
            new Iso19232Hole(11, 1.25, Iso19232Hole.Iso19232Set.H10),
            new Iso19232Hole(12, 1.6, Iso19232Hole.Iso19232Set.H10),
            new Iso19232Hole(13, 2.0, Iso19232Hole.Iso19232Set.H10 | Iso19232Hole.Iso19232Set.H13),
            new Iso19232Hole(14, 2.5, Iso19232Hole.Iso19232Set.H10 | Iso19232Hole.Iso19232Set.H13),
            new Iso19232Hole(15, 3.2, Iso19232Hole.Iso19232Set.H13),
            new Iso19232Hole(16, 4.0, Iso19232Hole.Iso19232Set.H13),
            new Iso19232Hole(17, 5.0, Iso19232Hole.Iso19232Set.H13),
            new Iso19232Hole(18, 6.3, Iso19232Hole.Iso19232Set.H13)
        };
    }
}
