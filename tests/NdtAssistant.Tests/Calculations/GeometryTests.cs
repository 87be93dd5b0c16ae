using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using Xunit;

namespace NdtAssistant.Tests.Calculations
{
    public class GeometryTests
    {
        [Fact]
        public void GeometricUnsharpnessIsFocalSpotTimesMagnificationMinusOne()
        {
            var port = new Port { FocalSpot = Calc.Um(100), Magnification = 3 };
            Calc.Resolve<ICalculateGeometricUnsharpnessUseCase>().Execute(port, port);
            Assert.Equal(200, Calc.Um(port.GeometricUnsharpness!), 9);
        }

        [Fact]
        public void ImageUnsharpnessCombinesByCubicRoot()
        {
            // Ug = 100 * (2 - 1) = 100; cbrt(100³ + (2 * 50)³) / 2 = 100 * cbrt(2) / 2 = 62.996 µm.
            var port = new Port
            {
                FocalSpot = Calc.Um(100), Magnification = 2,
                SpatialResolution = new ImageResolutionValue(50, ImageResolutionUnit.ResolutionInMicrometer)
            };
            Calc.Resolve<ICalculateImageUnsharpnessUseCase>().Execute(port, port);
            Assert.Equal(62.996, Calc.Um(port.ImageUnsharpness!), 3);
        }

        [Fact]
        public void MagnificationIsFocusDetectorOverFocusObjectDistance()
        {
            var port = new Port { Fod = Calc.Mm(250), Fdd = Calc.Mm(1000) };
            Calc.Resolve<ICalculateMagnificationUseCase>().Execute(port, port);
            Assert.Equal(4, port.OutMagnification!.Value, 9);
        }

        // F 400 µm, pitch 200 µm (Ud 200), FDD 1000 mm; Ui = sqrt(((M - 1) F)² + Ud²) / M.
        [Theory]
        [InlineData(OptimalMagnificationDefinition.ISO, 1.25, 100, 178.885, 800)] // M = (200/400)² + 1
        [InlineData(OptimalMagnificationDefinition.ASTM_E, 1.353553, 141.421, 180.967, 738.796)] // M = (200/400)^1.5 + 1
        [InlineData(OptimalMagnificationDefinition.FiveLps, 1.5, 200, 188.562, 666.667)] // M = 200/400 + 1
        public void OptimalMagnificationPerDefinition(OptimalMagnificationDefinition definition, double m, double ug, double ui, double fodMm)
        {
            var port = new Port { FocalSpot = Calc.Um(400), PixelPitch = Calc.Um(200), Fdd = Calc.Mm(1000), Definition = definition };
            Calc.Resolve<ICalculateOptimalMagnificationUseCase>().Execute(port, port);
            Assert.Equal(200, Calc.Um(port.DetectorUnsharpness!), 9);
            Assert.Equal(m, port.OutMagnification!.Value, 5);
            Assert.Equal(ug, Calc.Um(port.GeometricUnsharpness!), 3);
            Assert.Equal(ui, Calc.Um(port.ImageUnsharpness!), 3);
            Assert.Equal(fodMm, port.FocusObjectDistance!.GetValueAs(DistanceUnit.MilliMeter), 3);
        }

        [Fact]
        public void QuickCalculatorGivesAllFourFigures()
        {
            // M = 1000 / 250 = 4; Ug = 100 * 3 = 300; Ud = 200; Ui = sqrt(300² + 200²) / 4 = 90.139 µm.
            var port = new Port { Fod = Calc.Mm(250), Fdd = Calc.Mm(1000), FocalSpot = Calc.Um(100), PixelPitch = Calc.Um(200) };
            Calc.Resolve<IQuickCalculateUseCase>().Execute(port, port);
            Assert.Equal(4, port.OutMagnification!.Value, 9);
            Assert.Equal(300, Calc.Um(port.GeometricUnsharpness!), 9);
            Assert.Equal(200, Calc.Um(port.DetectorUnsharpness!), 9);
            Assert.Equal(90.139, Calc.Um(port.ImageUnsharpness!), 3);
        }
    }
}
