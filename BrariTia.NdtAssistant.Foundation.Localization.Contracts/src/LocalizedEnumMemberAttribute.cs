/*
 * Attribute marking an enum member as localized, with an optional key that defaults to the empty
 * string.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public class LocalizedEnumMemberAttribute : Attribute
    {
        public LocalizedEnumMemberAttribute()
        {
            Key = string.Empty;
        }

        public LocalizedEnumMemberAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
