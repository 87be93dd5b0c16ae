using System;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using Xunit;

namespace NdtAssistant.Tests.Calculations
{
    public class ComputedTomographyTests
    {
        // Voxel = pitch / M; projections = π/2 * width; storage = width² * height * 2 bytes.
        [Theory]
        [InlineData(false, 50, 3142, 8)] // typed detector: 200 µm, 2000 x 1000
        [InlineData(true, 25, 1571, 2)] // stored preset: 100 µm, 1000 x 1000
        public async Task ProjectionFromTypedOrStoredDetector(bool preset, double voxelUm, int projections, double gigaBytes)
        {
            var port = new Port
            {
                PixelPitch = Calc.Um(200), HorizontalPixels = 2000, VerticalPixels = 1000, Magnification = 4,
                DetectorId = preset ? Calc.PresetId : Guid.Empty
            };
            await Calc.Resolve<ICalculateProjectionUseCase>().ExecuteAsync(port, port);
            Assert.Equal(voxelUm, port.VoxelSize!.GetValueAs(DistanceUnit.MicroMeter), 9);
            Assert.Equal(projections, port.Projections);
            Assert.Equal(gigaBytes, port.StorageSpace!.GetValueAs(DataUnit.GigaByte), 9);
        }

        [Fact]
        public void TubeVoltageScintillatorAndFilterFromTheMaterialTable()
        {
            // Aluminum 30 mm: first row at or above it is 35 mm, the 160 kV row.
            var port = new Port { CtMaterial = Material.Aluminum, Thickness = Calc.Mm(30) };
            Calc.Resolve<IEstimateTubeVoltageUseCase>().Execute(port, port);
            Assert.Equal(160, port.TubeVoltage!.GetValueAs(VoltageUnit.KiloVolts), 9);
            Assert.Equal("150 µm CsI", port.Scintillator);
            Assert.Equal("0.5 mm Cu", port.Filter);
            Assert.False(port.OutOfSpecification);
        }

        [Fact]
        public void ThicknessPastTheTableGivesTopVoltageOutOfSpecification()
        {
            var port = new Port { CtMaterial = Material.Iron, Thickness = Calc.Mm(30) };
            Calc.Resolve<IEstimateTubeVoltageUseCase>().Execute(port, port);
            Assert.Equal(450, port.TubeVoltage!.GetValueAs(VoltageUnit.KiloVolts), 9);
            Assert.Equal(string.Empty, port.Filter);
            Assert.True(port.OutOfSpecification);
        }
    }
}
