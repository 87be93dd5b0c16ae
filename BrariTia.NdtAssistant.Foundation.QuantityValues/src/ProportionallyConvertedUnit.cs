/*
 * Holds a quantity whose units differ only by constant factors: the constructor multiplies the
 * input by its unit's factor and stores the result as RawValue, and conversion, equality, ordering
 * and hashing all work on that base value. Subclasses supply only the base-units-per-unit factor.
 */
using System;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public abstract class ProportionallyConvertedUnit<TUnit> : IQuantityValue<TUnit> where TUnit : Enum
    {
        public double RawValue { get; }

        protected ProportionallyConvertedUnit(double value, TUnit inUnit)
        {
            // The overridden factor method runs during base construction, before any subclass
            // constructor body, so overrides must not rely on subclass instance state.
            RawValue = value * GetConversionToBaseUnitFactor(inUnit);
        }

        protected abstract double GetConversionToBaseUnitFactor(TUnit inUnit);

        public double GetValueAs(TUnit unit)
        {
            // Reverses the constructor by dividing by the unit's factor, so a RawValue of 90° read
            // as Pi gives 90 × (1/180) = 0.5.
            var conversionFactor = 1.0 / GetConversionToBaseUnitFactor(unit);
            return RawValue * conversionFactor;
        }

        public bool IsNegative => RawValue < 0;

        public virtual bool Equals(IQuantityValue<TUnit> other)
        {
            return Equals(other as ProportionallyConvertedUnit<TUnit>);
        }

        protected virtual bool Equals(ProportionallyConvertedUnit<TUnit> other)
        {
            if (other == null)
                return false;

            // Equality is an exact double comparison of base values, so values reached through
            // rounded factors may differ in their last bits.
            return RawValue.Equals(other.RawValue);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Through this overload, instances of different subclasses are never equal, even with
            // the same RawValue.
            if (obj.GetType() != GetType())
                return false;

            return Equals((ProportionallyConvertedUnit<TUnit>) obj);
        }

        public override int GetHashCode()
        {
            return RawValue.GetHashCode();
        }

        public static bool operator >(ProportionallyConvertedUnit<TUnit> left, ProportionallyConvertedUnit<TUnit> right)
        {
            return left.RawValue > right.RawValue;
        }

        public static bool operator <(ProportionallyConvertedUnit<TUnit> left, ProportionallyConvertedUnit<TUnit> right)
        {
            return left.RawValue < right.RawValue;
        }

        public int CompareTo(IQuantityValue<TUnit> other)
        {
            if (other is ProportionallyConvertedUnit<TUnit> unit)
            {
                return RawValue.CompareTo(unit.RawValue);
            }

            throw new InvalidOperationException(
                $"other should be instance of {GetType()}, but was {other.GetType()}");
        }

        public override string ToString()
        {
            return $"{GetType().Name}, Raw Value: {RawValue}";
        }

        public string ToString(TUnit unit)
        {
            return $"{GetValueAs(unit)} {unit}";
        }
    }
}
