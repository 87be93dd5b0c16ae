using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using Xunit;

namespace NdtAssistant.Tests.Calculations
{
    /// <summary>The tube voltage use case's error path, which the penetration voltage page does not take.</summary>
    public class XrayTests
    {
        [Theory]
        [InlineData(Material.Iron, -1)]
        [InlineData((Material)2, 10)]
        public void TubeVoltageReportsNegativeThicknessAndUnknownMaterial(Material material, double mm)
        {
            var port = new Port { XrayMaterial = material, Thickness = Calc.Mm(mm) };
            Calc.Resolve<IEstimateTubeVoltageUseCase>().Execute(port, port);
            Assert.NotNull(port.InvalidValueMessage);
            Assert.Null(port.TubeVoltage);
        }
    }
}
