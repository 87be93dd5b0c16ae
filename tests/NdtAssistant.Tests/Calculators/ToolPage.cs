using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using Xamarin.Forms;
using Xunit;
using static NdtAssistant.Tests.App.AppStartTests;

namespace NdtAssistant.Tests.Calculators
{
    /// <summary>
    /// Starts the app with the platform module of the app start tests (so the container is the one the
    /// app's Bootstrapper builds), opens a tool from "All tools" by the texts of its menu entries, as a
    /// person would, and runs the check with the tool's view on the app's main thread.
    /// </summary>
    internal static class ToolPage
    {
        public static Task Use<TView>(string[] menuPath, Action<TView> check) where TView : Element => OnMainThread(() =>
        {
            var navigation = StartApp();
            var dashboard = (DashboardView)((ContentPage)navigation.NavigationStack[0]).Content;
            Run(() => dashboard.ViewModel.PinnedToolsViewModel.OpenToolMenuCommand.Execute(null), () => navigation.NavigationStack.Last() is MenuPage);
            foreach (var text in menuPath)
            {
                var depth = navigation.NavigationStack.Count;
                var item = ((MenuPage)navigation.NavigationStack.Last()).ViewModel.MenuItems.Single(i => i.Text == text);
                Run(() => item.Command.Execute(null), () => navigation.NavigationStack.Count > depth);
            }

            var page = navigation.NavigationStack.Last();
            check(page is ContentPage { Content: TView view } ? view : (TView)(Element)page);
        });

        /// <summary>What the view shows: texts of its visible labels and entries and the picked items, in tree order.</summary>
        public static List<string> Shown(Element element)
        {
            var shown = new List<string>();
            if (element is VisualElement { IsVisible: false })
            {
                return shown;
            }

            switch (element)
            {
                case Label label:
                    shown.Add(label.Text);
                    break;
                case Entry entry:
                    shown.Add(entry.Text);
                    break;
                case Picker { SelectedIndex: >= 0 } picker:
                    shown.Add(picker.Items[picker.SelectedIndex]);
                    break;
            }

            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                shown.AddRange(Shown(child));
            }

            return shown;
        }

        /// <summary>The view's entries in tree order, to type into as a person would.</summary>
        public static List<Entry> Entries(Element element) => element is Entry entry
            ? new List<Entry> { entry }
            : ((IElementController)element).LogicalChildren.SelectMany(Entries).ToList();

        /// <summary>Asserts that the view shows each number (to six significant digits) or text, in this order.</summary>
        public static void Shows(Element view, params object[] expected)
        {
            var shown = Shown(view);
            var at = 0;
            foreach (var value in expected)
            {
                var found = shown.FindIndex(at, text => value is string s
                    ? text == s
                    : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                      && Math.Abs(number - Convert.ToDouble(value)) <= 1e-6 * Math.Max(1, Math.Abs(Convert.ToDouble(value))));
                Assert.True(found >= 0, $"{value} not shown after position {at} in: {string.Join(" | ", shown)}");
                at = found + 1;
            }
        }
    }
}
