/*
 * Attribute that gives an enum member the fixed name GetInvariantString returns in place of its
 * declared name.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public class InvariantEnumMemberAttribute : Attribute
    {
        public InvariantEnumMemberAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
