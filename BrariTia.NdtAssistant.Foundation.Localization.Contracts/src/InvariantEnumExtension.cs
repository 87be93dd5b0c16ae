/*
 * Returns an enum member's language-independent name: the name given by its
 * InvariantEnumMemberAttribute if it has one, otherwise the member's own name.
 */
using System;
using System.Linq;
using System.Reflection;

namespace BrariTia.NdtAssistant.Foundation.Localization.Contracts
{
    public static class InvariantEnumExtension
    {
        public static string GetInvariantString<TEnum>(
            this TEnum enumMember)
            where TEnum : Enum
        {
            Type enumType = typeof(TEnum);
            string enumMemberName = Enum.GetName(enumType, enumMember);

            // The member is looked up by name and limited to the enum type itself, so any
            // inherited member sharing that name is passed over.
            MemberInfo memberInfo = (enumType.GetMember(enumMemberName)
                            .First(m => m.DeclaringType == enumType));

            // Attributes are read without inheritance, and the result is null when the member has
            // none.
            InvariantEnumMemberAttribute attribute
                = memberInfo.GetCustomAttributes(
                    typeof(InvariantEnumMemberAttribute),
                    false)
                    .SingleOrDefault() as InvariantEnumMemberAttribute;

            if (attribute != null)
            {
                return attribute.Name;
            }
            else
            {
                // For example, Red without the attribute yields "Red".
                return enumMemberName;
            }
        }
    }
}
