/*
 * Each test opens one X-ray calculator through the menu, sets view model inputs and checks the
 * labelled results in the order the page shows them. The dose rate test uses both calculation
 * modes, and the penetration voltage test covers a value inside the table and one past its end.
 */
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Views.XrayCalculations;
using Xunit;
using static NdtAssistant.Tests.Calculators.ToolPage;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>The X-ray pages from the menu, with results worked by hand from 033 and 034.</summary>
    [Collection(nameof(App.AppStartTests))]
    public class XrayPagesTests
    {
        [Fact]
        public Task DoseRatePageWorksBothWays() => Use<DoseRateCalculationView>(new[] { "X-ray calculations", "Dose rate" }, view =>
        {
            var vm = view.ViewModel;
            vm.ReferenceDoseRate = 400;
            vm.NewDistanceInMeters = 4;
            // 400 / 4² = 25 µSv/h.
            Shows(view, "Estimated dose rate (µSv/h)", 25);

            // Inverse square law backwards: 400 µSv/h at 1 m falls to the limit of 1 µSv/h at 20 m.
            vm.SelectedCalculationMode = vm.SelectableCalculationModes.Last();
            vm.NewDoseRate = 1;
            // √(400 / 1) = 20 m.
            Shows(view, "New distance (m)", 20);
        });

        [Fact]
        public Task PenetrationVoltagePageShowsTheTableAndItsEnd() => Use<PenetrationVoltageView>(new[] { "X-ray calculations", "Penetration voltage" }, view =>
        {
            var vm = view.ViewModel;
            vm.WallThicknessInMilliMeter = 60;
            Shows(view, "Light metal", "60", 110);
            vm.SelectedMaterial = vm.SelectableMaterials.Single(m => m.Name == "Iron");
            Shows(view, "Iron", "60", 450);
            // Before the thickness leaves the range, the warning text must not be among the shown
            // texts.
            Assert.DoesNotContain("The input is outside the range of the standard.", Shown(view));

            vm.WallThicknessInMilliMeter = 130;
            // At 130 mm the warning comes first, and the voltage stays at 450.
            Shows(view, "The input is outside the range of the standard.", "Iron", "130", 450);
        });
    }
}
