using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using Xunit;

namespace NdtAssistant.Tests.Foundation
{
    /// <summary>
    /// One conversion per unit kind that the conversion and X-ray jobs use.
    /// </summary>
    public class QuantityValuesTests
    {
        [Fact]
        public void Angle() => Assert.Equal(180, new AngleValue(Math.PI, AngleUnit.Radiant).GetValueAs(AngleUnit.Degree), 9);

        [Fact]
        public void Data()
        {
            Assert.Equal(1024, new DataValue(1, DataUnit.GibiByte).GetValueAs(DataUnit.MebiByte), 9);
            Assert.Equal(1000, new DataValue(1, DataUnit.GigaByte).GetValueAs(DataUnit.MegaByte), 9);
        }

        [Fact]
        public void Distance() => Assert.Equal(25.4, new DistanceValue(1, DistanceUnit.Inch).GetValueAs(DistanceUnit.MilliMeter), 9);

        [Fact]
        public void Time() => Assert.Equal(1.5, new TimeValue(36, TimeUnit.Hour).GetValueAs(TimeUnit.Day), 9);

        [Fact]
        public void Weight() => Assert.Equal(453.592, new WeightValue(1, WeightUnit.Pound).GetValueAs(WeightUnit.Gram), 9);

        [Fact]
        public void Voltage() => Assert.Equal(150000, new VoltageValue(150, VoltageUnit.KiloVolts).GetValueAs(VoltageUnit.Volts), 9);

        [Fact]
        public void DoseRate() => Assert.Equal(1e7, new DoseRateValue(1, DoseRateUnit.RoentgenEquivalantManPerHour).GetValueAs(DoseRateUnit.NanoSievertPerHour), 3);
    }
}
