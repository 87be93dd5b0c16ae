/*
 * Starts the whole app through StartedApp and checks its help. Every tool page's help button opens
 * a wiki page, wiki links and the Back button move through the browser's history, a norm glossary
 * shows as a two-column table, and About shows the version and opens its sub-pages. OpenMainMenu
 * goes from the dashboard to the tool menu. OpenEveryEntry walks the menu tree depth-first and
 * pops back to the same stack depth after each entry, so the next entry opens from the same menu.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.UserInterface.Controls;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using BrariTia.NdtAssistant.PortableApp.Views;
using BrariTia.NdtAssistant.PortableApp.Views.AboutApp;
using NdtAssistant.Tests.App;
using NdtAssistant.Tests.Dashboard;
using Xamarin.Forms;
using Xunit;
using static NdtAssistant.Tests.App.AppStartTests;
using static NdtAssistant.Tests.Dashboard.StartedApp;

namespace NdtAssistant.Tests.Help
{
    [Collection(nameof(AppStartTests))]
    public class HelpTests
    {
        /// <summary>
        /// Each test instance gets its own data folder, so app starts in different tests don't
        /// share stored data.
        /// </summary>
        private readonly string _dataRoot = Directory.CreateTempSubdirectory("ndt-help-").FullName;

        [Fact]
        public void HelpButtonOfEveryToolPageOpensItsWikiPage()
        {
            using var app = new StartedApp(_dataRoot);
            var titles = new List<string>();
            OpenEveryEntry(app, OpenMainMenu(app), page =>
            {
                // Pages without a help button are skipped, and SingleOrDefault fails the test if a
                // page has more than one.
                var help = page.ToolbarItems.OfType<HelpToolbarItem>().SingleOrDefault();
                if (help == null)
                    return;
                app.Open(() => help.Command.Execute(null));
                // The help pushes a ContentPage holding a WikiView, and its browser's current
                // title names the page the help led to.
                titles.Add(((WikiView)((ContentPage)app.Top).Content).Browser.CurrentDocument.Title);
                // Pops only the wiki page, so OpenEveryEntry goes on from the tool page itself.
                app.BackTo(app.Navigation.NavigationStack.Count - 1);
            });

            // Seventeen pages have help but several share a wiki page, giving eleven distinct
            // titles. None is the wiki's start page, so each help lands on a specific entry.
            Assert.Equal(17, titles.Count);
            Assert.Equal(11, titles.Distinct().Count());
            Assert.DoesNotContain("NDT Assistant Wiki", titles);
        }

        [Fact]
        public void WikiLinksOpenAndBackWalksTheHistoryAndGlossariesAreTables()
        {
            using var app = new StartedApp(_dataRoot);
            var menu = OpenMainMenu(app);
            app.Open(() => menu.ViewModel.MenuItems.Single(i => i.Text == "Wiki").Command.Execute(null));
            var wiki = (WikiView)((ContentPage)app.Top).Content;
            // The link is a label with one tap recognizer, and SendTapped fires it as a tap would.
            // The done condition given to Run is true at once.
            var link = Tree(wiki).OfType<Label>().First(l => l.Text == "• Quick calculator");
            Run(() => ((TapGestureRecognizer)link.GestureRecognizers.Single()).SendTapped(link), () => true);
            Assert.Equal("Quick calculator", wiki.Browser.CurrentDocument.Title);
            Run(() => Tree(wiki).OfType<Button>().Single(b => b.Text == "Back").SendClicked(), () => true);
            Assert.Equal("NDT Assistant Wiki", wiki.Browser.CurrentDocument.Title);
            // Pops back to two pages, the dashboard and the main menu, so the next entry opens
            // from the menu.
            app.BackTo(2);

            app.Open(() => menu.ViewModel.MenuItems.Single(i => i.Text == "Image quality control").Command.Execute(null));
            var glossary = (MenuPage)app.Top;
            app.Open(() => glossary.ViewModel.MenuItems.Single(i => i.Text == "Norm glossary").Command.Execute(null));
            app.Open(() => ((MenuPage)app.Top).ViewModel.MenuItems.Single(i => i.Text == "Welding").Command.Execute(null));
            // The table is the only grid with more than two children, and its row 0 holds the
            // header labels.
            var table = Tree(app.Top).OfType<Grid>().Single(g => g.Children.Count > 2);
            Assert.Equal(2, table.ColumnDefinitions.Count);
            Assert.Equal(new[] { "Norm", "Title" }, table.Children.Where(c => Grid.GetRow(c) == 0).Select(c => ((Label)c).Text));
        }

        [Fact]
        public void AboutShowsTheVersionAndOpensTheOpenSourceAndVendorPages()
        {
            using var app = new StartedApp(_dataRoot);
            var menu = OpenMainMenu(app);
            app.Open(() => menu.ViewModel.MenuItems.Single(i => i.Text == "About").Command.Execute(null));
            var about = (AboutView)((ContentPage)app.Top).Content;
            Assert.Contains(Tree(about).OfType<Label>(), l => l.Text == "2.1.0");

            app.Open(() => about.ViewOpenSourceCommand.Execute(null));
            Assert.Equal("Open source licences", ((WikiView)((ContentPage)app.Top).Content).Browser.CurrentDocument.Title);
            // Pops back to three pages, the dashboard, the menu and About, so the vendor command
            // opens from About.
            app.BackTo(3);
            app.Open(() => about.ViewVendorInfoCommand.Execute(null));

            // Off a phone, Xamarin.Essentials has no dialer or mail: the buttons do nothing, as on a phone without them,
            // and must not throw.
            var vendor = (AboutVendorView)((ContentPage)app.Top).Content;
            Run(() => vendor.CallCommand.Execute(null), () => true);
            Run(() => vendor.MailCommand.Execute(null), () => true);
            Run(() => vendor.HomepageCommand.Execute(null), () => true);
        }

        /// <summary>
        /// Runs the pinned tools' menu command on the dashboard and returns the menu page it
        /// pushed.
        /// </summary>
        private static MenuPage OpenMainMenu(StartedApp app)
        {
            app.Open(() => app.Dashboard.ViewModel.PinnedToolsViewModel.OpenToolMenuCommand.Execute(null));
            return (MenuPage)app.Top;
        }

        /// <summary>
        /// Opens every entry of the menu and its submenus and hands each page on before going back.
        /// </summary>
        private static void OpenEveryEntry(StartedApp app, MenuPage menu, System.Action<Page> visit)
        {
            // ToList copies the items first, so the loop goes over the menu as it was before any
            // entry was opened.
            foreach (var item in menu.ViewModel.MenuItems.ToList())
            {
                // depth is the stack size before opening, so NavigationStack[depth] is the first
                // page the entry pushed, even if it pushed more.
                var depth = app.Navigation.NavigationStack.Count;
                app.Open(() => item.Command.Execute(null));
                // The image viewer asks for a file at once, so the file browser may be on top of it.
                var page = app.Navigation.NavigationStack[depth];
                visit(page);
                if (page is MenuPage submenu)
                    OpenEveryEntry(app, submenu, visit);
                // Pops everything the entry pushed, including a file browser on top of the viewer.
                app.BackTo(depth);
            }
        }
    }
}
