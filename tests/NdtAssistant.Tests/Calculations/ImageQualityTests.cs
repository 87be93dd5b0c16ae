/*
 * Runs the IQI estimator use case straight from the container, on thicknesses and wall types that
 * the estimator page does not reach, and compares the reported elements in order. Estimate fills a
 * fresh Port, calls the Execute overload for the named standard, and returns the elements the use
 * case added.
 */
using System.Collections.Generic;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using Xunit;

namespace NdtAssistant.Tests.Calculations
{
    /// <summary>The IQI estimator's branches that the IQI estimator page does not take.</summary>
    public class ImageQualityTests
    {
        private static List<(string Name, string No)> Estimate(string standard, double mm, IqiClass iqiClass = IqiClass.ClassA, WallType wallType = WallType.SingleWall)
        {
            var port = new Port { Thickness = Calc.Mm(mm), IqiClass = iqiClass, WallType = wallType };
            var useCase = Calc.Resolve<IEstimateIqilUseCase>();
            switch (standard)
            {
                // Port implements all three input interfaces, so each call casts to pick one
                // Execute overload. Any name other than the two given falls through to ISO
                // 17636-2.
                case "API 5L": useCase.Execute((IEstimateIqiInput)port, port); break;
                case "ISO 10893-7": useCase.Execute((IEstimateIqiIso108937Input)port, port); break;
                default: useCase.Execute((IEstimateIqiIso176362Input)port, port); break;
            }
            return port.Iqis;
        }

        [Fact]
        public void EstimatorApi5L() => Assert.Equal(
            new[] { ("IqiWireNo (ASTM E747)", "5"), ("IqiWireNo (ISO 19232-1)", "W13") }, Estimate("API 5L", 10)); // 8 < 10 <= 11 mm row

        [Theory]
        [InlineData(1.8, WallType.SingleWall, "W17", "H3", "D11")] // 1.5 < 1.8 <= 2 mm row
        [InlineData(33, WallType.DoubleWall, "W10", "H9", "D7")] // 30 < 33 <= 36 mm row, source side
        public void EstimatorIso176362(double mm, WallType wallType, string wire, string hole, string duplex) => Assert.Equal(
            new[] { ("IqiWireNo", wire), ("IqiHoleNo", hole), ("IqiDuplexNo", duplex) }, Estimate("ISO 17636-2", mm, IqiClass.ClassA, wallType));

        [Theory]
        [InlineData("ISO 10893-7")]
        [InlineData("ISO 17636-2")]
        public void EstimatorReportsAThicknessPastTheTable(string standard) =>
            Assert.Equal(new[] { ("IqiThicknessTooHigh", string.Empty) }, Estimate(standard, 120));
    }
}
