/*
 * Image resolution quantity that stores its value in micrometers and converts to line pairs per
 * millimeter with 500 / value, both when it is built and when it is read. Equality, hashing and
 * ordering all use the stored micrometer value.
 */
using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures
{
    public class ImageResolutionValue :
        IQuantityValue<ImageResolutionUnit>,
        IEquatable<IQuantityValue<ImageResolutionUnit>>,
        IComparable<IQuantityValue<ImageResolutionUnit>>
    {
        private readonly double _rawValue;
        /// <summary>
        /// Line pairs per millimeter are converted on entry, so 5 lp/mm becomes 500 / 5 = 100 µm.
        /// An input of 0 gives positive infinity under double division, and any other unit leaves
        /// the stored value at 0.
        /// </summary>
        public ImageResolutionValue(double value, ImageResolutionUnit inUnit)
        {
            if (inUnit == ImageResolutionUnit.ResolutionInMicrometer)
            {
                _rawValue = value;
            }

            if (inUnit == ImageResolutionUnit.SpatialFrequencyInLinePairsPerMillimeter)
            {
                _rawValue = 500 / value;
            }
        }

        /// <summary>
        /// Returns 0 for any unit other than the two known ones.
        /// </summary>
        public double GetValueAs(ImageResolutionUnit unit)
        {
            double value = 0;
            if (unit == ImageResolutionUnit.ResolutionInMicrometer)
            {
                value = _rawValue;
            }
            if (unit == ImageResolutionUnit.SpatialFrequencyInLinePairsPerMillimeter)
            {
                value = 500 / _rawValue;
            }

            return value;
        }

        public bool Equals(IQuantityValue<ImageResolutionUnit> other)
        {
            // Compares the doubles exactly, so two values that differ only by rounding after a
            // unit conversion are not equal.
            return other is ImageResolutionValue && _rawValue.Equals(((ImageResolutionValue) other)._rawValue);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((IQuantityValue<ImageResolutionUnit>) obj);
        }

        /// <summary>
        /// Larger micrometer values sort after smaller ones, so ascending order runs from finest to
        /// coarsest. Any other implementation of the interface raises InvalidOperationException.
        /// </summary>
        public int CompareTo(IQuantityValue<ImageResolutionUnit> other)
        {
            var value = other as ImageResolutionValue;
            if (value != null)
            {
                return _rawValue.CompareTo(value._rawValue);
            }

            throw new InvalidOperationException($"other should be instance of {GetType()}, but was {other.GetType()}");
        }

        public override int GetHashCode()
        {
            return _rawValue.GetHashCode();
        }

        public override string ToString()
        {
            return $"{GetType().Name}, {_rawValue} um";
        }

        public string ToString(ImageResolutionUnit unit)
        {
            return $"{GetValueAs(unit)} {unit}";
        }
    }
}
