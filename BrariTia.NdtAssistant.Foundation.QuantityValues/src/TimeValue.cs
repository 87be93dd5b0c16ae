/*
 * Holds a duration as a TimeSpan rather than a scaled double: the constructor turns value and unit
 * into a TimeSpan through the TimeSpan.From* method for that unit, and GetValueAs reads the
 * matching Total* property back. Equality and ordering compare the stored TimeSpans.
 */
using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Foundation.QuantityValues
{
    public sealed class TimeValue : IQuantityValue<TimeUnit>
    {
        /// <summary>
        /// Set once in the constructor and not changed afterwards.
        /// </summary>
        private TimeSpan _timeSpan;

        public TimeValue(double value, TimeUnit unit)
        {
            _timeSpan = ToTimeSpan(value, unit);
        }

        /// <summary>
        /// Example: new TimeValue(90, TimeUnit.Minute).GetValueAs(TimeUnit.Hour) returns
        /// TotalHours, 1.5.
        /// </summary>
        public double GetValueAs(TimeUnit unit)
        {
            switch (unit)
            {
                case TimeUnit.MilliSecond:
                    return _timeSpan.TotalMilliseconds;
                case TimeUnit.Second:
                    return _timeSpan.TotalSeconds;
                case TimeUnit.Minute:
                    return _timeSpan.TotalMinutes;
                case TimeUnit.Hour:
                    return _timeSpan.TotalHours;
                case TimeUnit.Day:
                    return _timeSpan.TotalDays;
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(unit);
            }
        }

        /// <summary>
        /// TimeSpan.From* throws OverflowException for values beyond TimeSpan's range and
        /// ArgumentException for NaN, so such inputs fail during construction.
        /// </summary>
        private TimeSpan ToTimeSpan(double value, TimeUnit unit)
        {
            switch (unit)
            {
                case TimeUnit.MilliSecond:
                    return TimeSpan.FromMilliseconds(value);
                case TimeUnit.Second:
                    return TimeSpan.FromSeconds(value);
                case TimeUnit.Minute:
                    return TimeSpan.FromMinutes(value);
                case TimeUnit.Hour:
                    return TimeSpan.FromHours(value);
                case TimeUnit.Day:
                    return TimeSpan.FromDays(value);
                default:
                    throw QuantityConversionException.ForNotImplementedUnit(unit);
            }
        }
        
        /// <summary>
        /// The number is formatted with the current culture and is followed by the unit's invariant
        /// string with no space between them.
        /// </summary>
        public string ToString(TimeUnit unit)
        {
            return $"{GetValueAs(unit)}{unit.GetInvariantString()}";
        }

        public bool Equals(IQuantityValue<TimeUnit> other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Only another TimeValue holding the same TimeSpan is equal; other
            // IQuantityValue<TimeUnit> implementations never are.
            return other is TimeValue otherUnit && _timeSpan.Equals(otherUnit._timeSpan);
        }

        public int CompareTo(IQuantityValue<TimeUnit> other)
        {
            if (other is TimeValue unit)
            {
                return _timeSpan.CompareTo(unit._timeSpan);
            }

            throw new InvalidOperationException(
                $"other should be instance of {GetType()}, but was {other.GetType()}");
        }
    }
}
