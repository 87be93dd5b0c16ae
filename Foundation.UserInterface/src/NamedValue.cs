using System;
using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.UserInterface
{
    /// <summary>
    /// A value with the name shown for it; pickers without an ItemDisplayBinding show ToString,
    /// which is the name. Instances compare by reference.
    /// </summary>
    public class NamedValue<T>
    {
        public NamedValue(T value, string name)
        {
            Value = value;
            Name = name;
        }

        public T Value { get; }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Builds named values from enum members, in declaration order: invariant names without a
    /// string provider, localized names with one.
    /// </summary>
    public static class NamedValue
    {
        public static IEnumerable<NamedValue<TEnum>> FromEnum<TEnum>() where TEnum : Enum
        {
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Select(member => FromEnum(member));
        }

        public static IEnumerable<NamedValue<TEnum>> FromEnum<TEnum>(ITranslationStringProvider strings)
            where TEnum : Enum
        {
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().Select(member => FromEnum(member, strings));
        }

        public static NamedValue<TEnum> FromEnum<TEnum>(TEnum value) where TEnum : Enum
        {
            return new NamedValue<TEnum>(value, value.GetInvariantString());
        }

        public static NamedValue<TEnum> FromEnum<TEnum>(TEnum value, ITranslationStringProvider strings)
            where TEnum : Enum
        {
            return new NamedValue<TEnum>(value, strings.GetEnumMemberName(value));
        }
    }
}
