using BrariTia.NdtAssistant.Foundation.QuantityValues;
using Xunit;

namespace NdtAssistant.Tests.Foundation
{
    /// <summary>
    /// One conversion per unit kind that the X-ray jobs use; the conversion pages take the other kinds.
    /// </summary>
    public class QuantityValuesTests
    {
        [Fact]
        public void Voltage() => Assert.Equal(150000, new VoltageValue(150, VoltageUnit.KiloVolts).GetValueAs(VoltageUnit.Volts), 9);

        [Fact]
        public void DoseRate() => Assert.Equal(1000, new DoseRateValue(1, DoseRateUnit.MicrosievertPerHour).GetValueAs(DoseRateUnit.NanoSievertPerHour), 9);
    }
}
