/*
 * Each test opens one geometry calculator through the menu, sets inputs on its view model and
 * checks the numbers the page shows, in order, against values worked by hand. The magnification
 * test also reads the canvas's last drawing to check that the drawn beam grows with magnification.
 * The optimal magnification test steps through the first three definitions, and the quick
 * calculator test waits for the detector list to load before picking from it.
 */
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Views.GeometricCalculations;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xunit;
using static NdtAssistant.Tests.App.AppStartTests;
using static NdtAssistant.Tests.Calculators.ToolPage;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>The geometry pages from the menu, with results worked by hand from 010 and 011.</summary>
    [Collection(nameof(App.AppStartTests))]
    public class GeometryPagesTests
    {
        /// <summary>
        /// Append yields a new sequence, so this shared prefix is never changed by the tests.
        /// </summary>
        private static readonly string[] Geometry = { "Geometric calculations" };

        [Fact]
        public Task GeometricUnsharpnessPage() => Use<GeometricUnsharpnessCalculationView>(Geometry.Append("Geometric unsharpness").ToArray(), view =>
        {
            // Ug = f (M - 1): 1000 µm at M 3 gives 2000 µm.
            view.ViewModel.SelectPresetCommand.Execute("1000");
            // With the 1000 µm preset, Ug = 1000 × (3 − 1) = 2000 µm.
            view.ViewModel.GeometricMagnification = 3;
            Shows(view, "1000", "3", "Geometric unsharpness (µm)", 2000);
        });

        [Fact]
        public Task ImageUnsharpnessPage() => Use<ImageUnsharpnessCalculationView>(Geometry.Append("Image unsharpness").ToArray(), view =>
        {
            // Ui = cbrt(Ug³ + (2 SRb)³) / M = cbrt(1000³ + 200³) / 2.
            view.ViewModel.FocalSpotInMicroMeters = 1000;
            view.ViewModel.SpatialResulutionOfDetectorInMicroMeters = 100;
            // 2 × 100 µm = 200 µm, and 1000³ + 200³ = 1.008e9, whose cube root is about 1002.66;
            // halved, that is 501.33.
            Shows(view, "Image unsharpness (µm)", 501.33);
        });

        [Fact]
        public Task GeometricMagnificationPageDrawsTheBeam() => Use<GeometricMagnificationView>(Geometry.Append("Geometric magnification").ToArray(), view =>
        {
            // The stand-in screen lays the page out, so the canvas gets its size and paints.
            Xamarin.Forms.Platform.Android.ConsoleScreen.Refresh();
            // Red pixels are counted before the change so the later count can be compared with
            // them.
            var before = Beam(view);
            view.ViewModel.FocusObjectDistanceInMilliMeters = 250;
            // 1000 mm / 250 mm gives the magnification 4.
            Shows(view, "250", "1000", "4");
            Assert.True(Beam(view) > before, "the beam is drawn wider at M 4 than at M 2");
        });

        [Fact]
        public Task OptimalMagnificationPageForEachDefinition() => Use<OptimalMagnificationView>(Geometry.Append("Optimal magnification").ToArray(), view =>
        {
            // Focal spot 400 µm, pixel pitch 200 µm, FDD 1000 mm: ISO (ui/s)² + 1, ASTM (ui/s)^1.5 + 1, ui/s + 1.
            var expected = new[] { new[] { 1.25, 100, 178.89, 800 }, new[] { 1.35, 141.42, 180.97, 738.796 }, new[] { 1.5, 200, 188.56, 666.667 } };
            // The expected rows follow the order of Definitions, one row for each of the first
            // three.
            for (var i = 0; i < 3; i++)
            {
                view.ViewModel.SelectedDefinition = view.ViewModel.Definitions[i];
                // Here the ratio is 200 / 400 = 0.5, so Mopt is 1.25, 1.354 or 1.5. Then FOD =
                // 1000 / Mopt, Ug = 400 × (Mopt − 1) and Ui = √(Ug² + 200²) / Mopt. For example,
                // the first row gives √(100² + 200²) / 1.25 = 178.89.
                Shows(view, "Ud (µm)", 200, "Mopt", expected[i][0], "Ug (µm)", expected[i][1], "Ui (µm)", expected[i][2], "FOD (mm)", expected[i][3]);
            }
        });

        [Fact]
        public Task QuickCalculatorPageWithPresetAndCustomDetector() => Use<QuickCalculatorView>(Geometry.Append("Quick calculator").ToArray(), view =>
        {
            var vm = view.ViewModel;
            // The detector list fills in later, so this waits until all nine entries are there.
            Run(() => { }, () => vm.SelectableDetectorArrays.Count == 9);
            vm.SelectedDetectorArray = vm.SelectableDetectorArrays.Single(d => d.Name == "XRD0822");
            // At M 2 with 200 µm pitch, Ug = 400 µm and Ui = √(400² + 200²) / 2 = 223.607.
            Shows(view, "XRD0822", "200", "Geometric magnification", 2, "Ud (µm)", 200, "Ug (µm)", 400, "Ui (µm)", 223.607);

            vm.PixelPitchInMicroMeters = 100;
            // With 100 µm pitch, Ui = √(400² + 100²) / 2 = 206.155, while Ug stays 400.
            Shows(view, "Ud (µm)", 100, "Ug (µm)", 400, "Ui (µm)", 206.155);
            vm.CalculateMoptCommand.Execute(null);
            // Mopt 1.25 gives FOD = 1000 / 1.25 = 800, Ug = 400 × 0.25 = 100 and Ui = √(100² +
            // 100²) / 1.25 = 113.137.
            Shows(view, "1000", "800", "Geometric magnification", 1.25, "Ug (µm)", 100, "Ui (µm)", 113.137);

            // The mode stays on: the object follows each new detector distance.
            vm.FocusDetectorDistanceInMilliMeters = 2000;
            vm.FocusDetectorDistanceInMilliMeters = 1500;
            // 1500 / 1.25 = 1200, so the object distance follows the last detector distance, not
            // the first one.
            Shows(view, "1500", "1200", "Geometric magnification", 1.25);
        });

        /// <summary>
        /// Counts pixels of the canvas's last drawing whose red exceeds green by more than 50, as a
        /// measure of the drawn beam's size.
        /// </summary>
        private static int Beam(GeometricMagnificationView view)
        {
            // The bitmap is disposed when the method returns.
            using var bitmap = SKBitmap.FromImage(view.FindByName<SKCanvasView>("_geometryCanvas").LastDrawing);
            return bitmap.Pixels.Count(p => p.Red > p.Green + 50);
        }
    }
}
