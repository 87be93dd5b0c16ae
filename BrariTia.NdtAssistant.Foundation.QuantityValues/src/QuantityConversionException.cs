/*
 * Thrown by every unit switch's default branch, for example when an undefined number is cast to
 * the unit enum.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public class QuantityConversionException : ArgumentException
    {
        /// <summary>
        /// An undefined unit value appears as its number in the message.
        /// </summary>
        internal static QuantityConversionException ForNotImplementedUnit<TUnit>(TUnit unit)
        {
            return new QuantityConversionException($"Conversion for quantity unit {unit} is not implemented.");
        }

        public QuantityConversionException() : this("Conversion for this quantity unit is not implemented.")
        {
        }

        public QuantityConversionException(string message) : base(message)
        {
        }

        public QuantityConversionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
