/*
 * Opens the computed tomography pages through the app's menu and checks their results against
 * values worked out by hand. Each test hands Use a menu path and a page type. It then pumps the
 * main looper with Run and an empty action until a view model value shows the new result.
 */
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Views.ComputedTomography;
using Xunit;
using static NdtAssistant.Tests.App.AppStartTests;
using static NdtAssistant.Tests.Calculators.ToolPage;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>The CT pages from the menu, with results worked by hand from 003 and 004.</summary>
    [Collection(nameof(App.AppStartTests))]
    public class ComputedTomographyPagesTests
    {
        [Fact]
        public Task ProjectionPageWithPresetAndCustomDetector() => Use<ProjectionCalculationView>(new[] { "Computed tomography", "Projection calculation" }, view =>
        {
            var vm = view.ViewModel;
            // Run only waits: it gives up silently after 20 s, so a result that never appears
            // fails at the Shows check, not here.
            Run(() => { }, () => vm.SelectableDetectorArrays.Count == 10);
            // Each change starts a calculation of its own, so every step waits for its result, as a person would.
            vm.SelectedDetectorArray = vm.SelectableDetectorArrays.Single(d => d.Name == "XRD1621");
            Run(() => { }, () => vm.EffectiveVoxelSizeInMicroMeter == 100);
            vm.Magnification = 4;
            // 200 µm / 4; π/2 × 2048 projections; 20.48² × 20.48 × 2 / 1000 GB.
            Run(() => { }, () => vm.EffectiveVoxelSizeInMicroMeter == 50);
            Shows(view, "4", "XRD1621", "200", "2048", "2048", 50, 3217, 17.18);

            // The first entry is the custom detector shown at the end. 31.75 at magnification 4 is
            // a 127 µm pixel divided by 4.
            vm.SelectedDetectorArray = vm.SelectableDetectorArrays.First();
            Run(() => { }, () => vm.EffectiveVoxelSizeInMicroMeter == 31.75);
            var entries = Entries(view);
            // Entries 1 to 3 hold the pixel size and the two pixel counts. 100 / 4 = 25 µm; π/2 ×
            // 2000 ≈ 3142 projections; (2000/100)² × (1000/100) × 2 / 1000 = 8 GB.
            entries[1].Text = "100";
            Run(() => { }, () => vm.EffectiveVoxelSizeInMicroMeter == 25);
            entries[2].Text = "2000";
            Run(() => { }, () => vm.NumberOfProjections == 3142);
            entries[3].Text = "1000";
            Run(() => { }, () => vm.ReconstructedDataSize == 8);
            Shows(view, "Custom detector", "100", "2000", "1000", 25, 3142, 8);
        });

        [Fact]
        public Task CtPenetrationPageForEachMaterial() => Use<CtPenetrationView>(new[] { "Computed tomography", "Penetration voltage" }, view =>
        {
            var vm = view.ViewModel;
            // The thickness stays at 5 mm while only the material changes.
            vm.MaterialThicknessInMilliMeters = 5;
            var expected = new (string, double, string)[]
            {
                ("Light metal", 90, "0.25 mm Cu"), ("Iron", 225, "2.0 mm Cu"), ("Titanium", 90, "0.25 mm Cu"),
                ("Lead", 450, "3.0 mm Pb"), ("Nickel", 225, "2.0 mm Cu"), ("Zirconia", 225, "2.0 mm Cu"),
                ("Acrylic", 90, "0.25 mm Cu"), ("Water", 90, "0.25 mm Cu"),
            };
            foreach (var (material, kiloVolts, filter) in expected)
            {
                vm.SelectedMaterial = vm.SelectableMaterials.Single(m => m.Name == material);
                Shows(view, material, "5", "Maximum tube voltage (kV)", kiloVolts, "Filter", filter);
                // None of these eight materials is out of range at 5 mm.
                Assert.DoesNotContain("The input is outside the range of the standard.", Shown(view));
            }

            // Tungsten is specified up to 3.5 mm only: the top voltage is shown, out of specification.
            vm.SelectedMaterial = vm.SelectableMaterials.Single(m => m.Name == "Tungsten");
            Shows(view, "The input is outside the range of the standard.", "Tungsten", "5", 450, "Scintillator", "", "Filter", "");
        });
    }
}
