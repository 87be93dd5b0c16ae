/*
 * Each test opens one unit conversion page through the menu with ToolPage.Use, sets the units and
 * the value on the page's view model through Convert, and then checks with Shows that the expected
 * texts and numbers appear in that order among the page's visible texts.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Views.GeneralConversions;
using Xunit;
using static NdtAssistant.Tests.Calculators.ToolPage;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>The conversion pages from the menu: pick the units, type a value, read the result.</summary>
    [Collection(nameof(App.AppStartTests))]
    public class ConversionPagesTests
    {
        [Fact]
        public Task AnglePage() => Use<AngleConversionView>(new[] { "Common conversions", "Angle" }, view =>
        {
            // 0.5 in the "/π" unit is 0.5 × 180 = 90 degrees, which the page must show after the
            // typed value and the unit names.
            Convert(view.ViewModel, "/π", "°", 0.5);
            Shows(view, 0.5, "/π", 90, "°");

            // Text that is no number leaves the value and the result as they were.
            Entries(view)[0].Text = "abc";
            // Shows keeps order, so the typed text "abc" must come before the unchanged 90 in the
            // view's texts.
            Shows(view, "abc", 90);
        });

        [Fact]
        public Task DataPage() => Use<DataConversionView>(new[] { "Common conversions", "Data" }, view =>
        {
            Convert(view.ViewModel, "GiB", "MiB", 2);
            // 2 GiB × 1024 = 2048 MiB.
            Shows(view, 2048, "MiB");
        });

        [Fact]
        public Task DistancePage() => Use<DistanceConversionView>(new[] { "Common conversions", "Distance" }, view =>
        {
            Convert(view.ViewModel, "\"", "mm", 2);
            // 2 inches × 25.4 mm = 50.8 mm.
            Shows(view, 50.8, "mm");
        });

        [Fact]
        public Task TimePage() => Use<TimeConversionView>(new[] { "Common conversions", "Time" }, view =>
        {
            Convert(view.ViewModel, "d", "min", 1.5);
            // 1.5 days × 1440 minutes = 2160 minutes.
            Shows(view, 2160, "min");
        });

        [Fact]
        public Task WeightPage() => Use<WeightConversionView>(new[] { "Common conversions", "Weight" }, view =>
        {
            Convert(view.ViewModel, "lb", "g", 2);
            // 2 lb × 453.592 g = 907.184 g, within the six-digit tolerance of Shows.
            Shows(view, 907.184, "g");
        });

        /// <summary>
        /// Units are looked up by their display name with Single, so a name that is missing or
        /// listed twice throws before any value is set.
        /// </summary>
        private static void Convert<TUnit>(GeneralConversionViewModel<TUnit> vm, string from, string to, double value) where TUnit : Enum
        {
            vm.SelectedSourceUnit = vm.SelectableUnits.Single(u => u.Name == from);
            vm.SelectedTargetUnit = vm.SelectableUnits.Single(u => u.Name == to);
            vm.SourceValue = value;
        }
    }
}
