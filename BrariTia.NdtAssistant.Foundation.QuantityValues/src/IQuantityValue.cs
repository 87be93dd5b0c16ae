using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    /// <summary>
    /// Values are compared and tested for equality only against the same unit enum; implementations
    /// accept only their own kind.
    /// </summary>
    public interface IQuantityValue<TUnit> : IEquatable<IQuantityValue<TUnit>>, IComparable<IQuantityValue<TUnit>> where TUnit : Enum
    {
        /// <summary>
        /// Returns this quantity expressed in the given unit; throws QuantityConversionException
        /// for an unsupported unit.
        /// </summary>
        double GetValueAs(TUnit unit);
        
        /// <summary>
        /// Converts the numerical value of this instance to its equivalent string representation.
        /// </summary>
        /// <param name="unit">Unit to use for conversion.</param>
        /// <returns>The string representation of the value unit in this instance.</returns>
        string ToString(TUnit unit);
    }
}
