/*
 * Each test opens one image quality page through the menu, drives its view model and checks either
 * the texts the page shows or the rows of its result set. The IQI converter test goes through
 * three input types, the set pages are checked by the first and last rows of a chosen set, and the
 * estimator test combines standard, class, wall type and side.
 */
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Views.ImageQuality;
using BrariTia.NdtAssistant.PortableApp.Views.ImageQuality.ImageQualityIndicatorSet;
using Xunit;
using static NdtAssistant.Tests.Calculators.ToolPage;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>The image quality pages from the menu, checked against the tables of 013, 015 and 016.</summary>
    [Collection(nameof(App.AppStartTests))]
    public class ImageQualityPagesTests
    {
        /// <summary>
        /// These are the menu texts leading to the tools; Append copies them for each test.
        /// </summary>
        private static readonly string[] Iqi = { "Image quality control" };
        private static readonly string[] Sets = { "Image quality control", "IQI sets" };

        [Fact]
        public Task IqiConverterPageEachWay() => Use<ImageQualtityIndicatorConverterView>(Iqi.Append("IQI converter").ToArray(), view =>
        {
            var vm = view.ViewModel;
            // 100 µm gives 1000 / (2 × 100) = 5 lp/mm.
            vm.ResolutionInMicroMeter = 100;
            Shows(view, "Spatial frequency (lp/mm)", 5, "Resolution (µm)", 100, "Duplex wire no.", "D10");
            vm.ResolutionInMicroMeter = 20;
            // 20 µm gives 1000 / 40 = 25 lp/mm.
            Shows(view, 25, "Resolution (µm)", 20, "Duplex wire no.", "D15+");

            vm.SelectedIqiSourceType = vm.SelectableIqiSourceTypes[1];
            vm.SpatialFrequencyInLinePairsPerMilliMeter = 2.5;
            // The entry holds the typed text, so "2.5" is matched as a string; 2.5 lp/mm gives
            // 1000 / (2 × 2.5) = 200 µm.
            Shows(view, "Spatial frequency (lp/mm)", "2.5", "Resolution (µm)", 200, "Duplex wire no.", "D7");

            vm.SelectedIqiSourceType = vm.SelectableIqiSourceTypes[2];
            vm.SelectedDuplexNo = vm.SelectableDuplexNos[2];
            // "D3" first appears as the picked item, then again as the result; 1 lp/mm gives 500
            // µm.
            Shows(view, "D3", "Spatial frequency (lp/mm)", 1, "Resolution (µm)", 500, "Duplex wire no.", "D3");
        });

        [Fact]
        public Task AstmE747Page() => Use<IqiSetAstmE747View>(Sets.Append("ASTM E747").ToArray(), view =>
        {
            view.ViewModel.SelectedSet = view.ViewModel.SelectableSets.Last();
            Shows(view, "Set D");
            // Rows compares the names and values of the first and the last row in one tuple.
            Assert.Equal(("16", 2.5, "21", 8.0), Rows(view.ViewModel.ResultSet));
        });

        [Fact]
        public Task Iso192321Page() => Use<IqiSetIso192321View>(Sets.Append("ISO 19232-1").ToArray(), view =>
        {
            view.ViewModel.SelectedSet = view.ViewModel.SelectableSets.Last();
            Shows(view, "W13");
            Assert.Equal(("W13", 0.2, "W19", 0.05), Rows(view.ViewModel.ResultSet));
        });

        [Fact]
        public Task Iso192322Page() => Use<IqiSetIso192322View>(Sets.Append("ISO 19232-2").ToArray(), view =>
        {
            view.ViewModel.SelectedSet = view.ViewModel.SelectableSets.First();
            Shows(view, "H1");
            Assert.Equal(("H1", 0.125, "H6", 0.4), Rows(view.ViewModel.ResultSet));
        });

        [Fact]
        public Task Iso192325Page() => Use<IqiSetIso192325View>(Sets.Append("ISO 19232-5").ToArray(), view =>
        {
            var rows = view.ViewModel.ResultSet;
            Assert.Equal(15, rows.Count);
            // Index 12 is the thirteenth of the 15 rows.
            Assert.Equal(("D13", 0.1, 0.05), (rows[12].Item1, rows[12].Item2, rows[12].Item3));
        });

        [Fact]
        public Task AstmE1742Page() => Use<IqiSetAstmE1742View>(Sets.Append("ASTM E1742").ToArray(), view =>
        {
            // 20 mm is 0.787 in; T = 2 % of it, cut to 0.0025 in steps.
            view.ViewModel.SelectedThicknessUnit = view.ViewModel.SelectableThicknessUnits.Single(u => u.Name == "mm");
            view.ViewModel.MaterialThickness = 20;
            // 20 / 25.4 = 0.787 in, and 2 % of that is 0.0157, which cuts down to 0.015. The 2T
            // and 4T values are twice and four times this.
            Shows(view, "20", "mm", "ASTM E-1742", 0.75, "1T (\")", 0.015, "2T (\")", 0.03, "4T (\")", 0.06);
        });

        [Fact]
        public Task AstmE1025PageInEitherUnit() => Use<IqiSetAstmE1025View>(Sets.Append("ASTM E1025").ToArray(), view =>
        {
            view.ViewModel.MaterialThickness = 20;
            // The default unit is mm, so the same 20 mm gives the same 1T, 2T and 4T values as on
            // the E1742 page.
            Shows(view, "20", "mm", "ASTM E-1025", 15, "1T (\")", 0.015, "2T (\")", 0.03, "4T (\")", 0.06);
            view.ViewModel.SelectedThicknessUnit = view.ViewModel.SelectableThicknessUnits.Single(u => u.Name == "\"");
            view.ViewModel.MaterialThickness = 0.1;
            // After switching to inches, 2T and 4T are still twice and four times the shown 1T of
            // 0.01.
            Shows(view, "0.1", "\"", "ASTM E-1025", 5, "1T (\")", 0.01, "2T (\")", 0.02, "4T (\")", 0.04);
        });

        [Fact]
        public Task IqiEstimatorPageForEachStandard() => Use<IqiEstimatorView>(Iqi.Append("IQI estimator").ToArray(), view =>
        {
            var vm = view.ViewModel;
            vm.MaterialThicknessInMm = 1000;
            // At 1000 mm the result set holds a single row whose name carries the message.
            Assert.Equal("The thickness is too high for this IQI set.", vm.ResultSet.Single().Name);

            vm.SelectedStandard = vm.SelectableStandards.Single(s => s.Name == "ISO 10893-7");
            vm.SelectedIqiClass = vm.SelectableIqiClasses.Single(c => c.Name == "Class B");
            vm.MaterialThicknessInMm = 20;
            // The values are checked in the order of the result set.
            Assert.Equal(new[] { "W13", "H6", "D10" }, vm.ResultSet.Select(r => r.Value));

            vm.SelectedStandard = vm.SelectableStandards.Single(s => s.Name == "ISO 17636-2");
            vm.SelectedIqiClass = vm.SelectableIqiClasses.Single(c => c.Name == "Class A");
            // Shown skips hidden elements and pickers with nothing selected, so the side text must
            // not appear before a wall type and a side are picked.
            Assert.DoesNotContain("Detector side", Shown(view));
            vm.SelectedWallType = vm.SelectableWallTypes.Single(w => w.Name == "Double wall");
            vm.SelectedSide = vm.SelectableSides.Single(s => s.Name == "Detector side");
            Shows(view, "Double wall", "Detector side");
            // Changing wall type and side after class A gives a different trio than class B did.
            Assert.Equal(new[] { "W12", "H7", "D8" }, vm.ResultSet.Select(r => r.Value));
        });

        /// <summary>
        /// The tuple is built from First and Last, so an empty list throws instead of comparing.
        /// </summary>
        private static (string, double, string, double) Rows(System.Collections.Generic.IList<BrariTia.NdtAssistant.Foundation.UserInterface.NamedValue<double>> rows) =>
            (rows.First().Name, rows.First().Value, rows.Last().Name, rows.Last().Value);
    }
}
