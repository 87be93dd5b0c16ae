/*
 * Starts the app on a fresh data folder and checks the dashboard cards, the pinned tool manager
 * and the news feed. The pinned tool test edits the list through tabs, buttons and a pan gesture,
 * then starts the app again on the same folder to check that the list was kept. The feed test
 * serves one RSS response from a local TCP listener and checks that the first story's body has no
 * caption, decoded text and a length cut.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.PortableApp.News;
using BrariTia.NdtAssistant.PortableApp.Views.AboutApp;
using BrariTia.NdtAssistant.PortableApp.Views.Dashboard;
using BrariTia.NdtAssistant.PortableApp.Views.Settings;
using NdtAssistant.Tests.App;
using Sharpnado.Presentation.Forms.CustomViews.Tabs;
using Sharpnado.Presentation.Forms.RenderedViews;
using Xamarin.Forms;
using Xunit;
using static NdtAssistant.Tests.App.AppStartTests;
using static NdtAssistant.Tests.Dashboard.StartedApp;

namespace NdtAssistant.Tests.Dashboard
{
    /// <summary>
    /// Shares the app start collection, so these tests do not run in parallel with the other app
    /// tests.
    /// </summary>
    [Collection(nameof(AppStartTests))]
    public class DashboardTests
    {
        /// <summary>
        /// Each test instance gets its own temporary folder, so saved pinned tools do not leak
        /// between tests.
        /// </summary>
        private readonly string _dataRoot = Directory.CreateTempSubdirectory("ndt-dashboard-").FullName;

        [Fact]
        public void CardsShowTheOfflineStoryAndOpenPinnedToolsAndTheVendorPage()
        {
            using var app = new StartedApp(_dataRoot);
            var dashboard = app.Dashboard;
            // The feed host is not reachable from here.
            Run(() => { }, () => dashboard.ViewModel.NewsFeedViewModel.NewsStory.Title == "You are offline");
            // The wait ends once the offline story is shown; this assertion states that outcome.
            Assert.Equal("You are offline", dashboard.ViewModel.NewsFeedViewModel.NewsStory.Title);

            // Single throws if the dashboard holds more than one collection view.
            var pinned = Tree(dashboard).OfType<CollectionView>().Single();
            // ToList takes a copy, so changes to PinnedTools while tools open do not disturb the
            // loop.
            foreach (var tool in dashboard.ViewModel.PinnedToolsViewModel.PinnedTools.ToList())
            {
                app.Open(() => pinned.SelectedItem = tool);
                // Index 1 is the first page pushed above the dashboard, and its title must equal
                // the tool's text.
                Assert.Equal(tool.Text, app.Navigation.NavigationStack[1].Title);
                // Going back to depth 1 leaves only the dashboard for the next tool.
                app.BackTo(1);
            }

            app.Open(() => Tree(dashboard).OfType<VendorInfoCard>().Single().ViewModel.OpenVendorInfoCommand.Execute(null));
            Assert.IsType<AboutVendorView>(((ContentPage)app.Top).Content);
        }

        [Fact]
        public void PinnedToolManagerChangesShowOnTheDashboardAndSurviveARestart()
        {
            // Angle is second because it was added at the end and then dragged up two places.
            var expected = new[] { "Image viewer", "Angle", "IQI sets", "Wiki" };
            using (var app = new StartedApp(_dataRoot))
            {
                app.Open(() => app.Dashboard.ViewModel.PinnedToolsViewModel.ManagePinnedToolsCommand.Execute(null));
                var manager = (PinnedToolManagerView)((ContentPage)app.Top).Content;
                var tabs = Tree(manager).OfType<TabItem>().ToList();
                // Tabs and lists are in tree order, so tab i belongs to list i.
                var lists = Tree(manager).OfType<HorizontalListView>().ToList();

                Tap(tabs[1]);
                Assert.True(lists[1].IsVisible && !lists[0].IsVisible);
                // Pressing on Angle adds it, since it appears in the expected list; pressing on
                // Quick calculator removes it, since it does not.
                PressButtonOf(lists[1], "Angle");
                Tap(tabs[0]);
                Assert.True(lists[0].IsVisible);
                PressButtonOf(lists[0], "Quick calculator");

                // Drag "Angle" up two places (item height 56 + spacing 8 each).
                var angle = Tree(lists[0]).OfType<Label>().Single(l => l.Text == "Angle");
                // The row that carries the pan gesture is the label's grandparent.
                var item = (View)angle.Parent.Parent;
                var pan = (IPanGestureController)item.GestureRecognizers.OfType<PanGestureRecognizer>().Single();
                // 128 = 2 × (56 + 8), so the row moves up two places; 1 is the gesture id used for
                // all three events.
                Run(() => { pan.SendPanStarted(item, 1); pan.SendPan(item, 0, -128, 1); pan.SendPanCompleted(item, 1); }, () => true);

                app.BackTo(1);
                var pinnedTools = app.Dashboard.ViewModel.PinnedToolsViewModel.PinnedTools;
                // The dashboard list updates after going back, so this waits for the new order
                // before asserting it.
                Run(() => { }, () => pinnedTools.Select(t => t.Text).SequenceEqual(expected));
                Assert.Equal(expected, pinnedTools.Select(t => t.Text));
            }

            // A new start on the same folder must read the saved order.
            using (var app = new StartedApp(_dataRoot))
                Assert.Equal(expected, app.Dashboard.ViewModel.PinnedToolsViewModel.PinnedTools.Select(t => t.Text));
        }

        [Fact]
        public async Task OnlineFeedReadsTheFirstStoryWithoutCaptions()
        {
            // Only the first item matters: its caption paragraph must be dropped and the entity
            // decoded.
            var rss = "<rss version=\"2.0\" xmlns:content=\"http://purl.org/rss/1.0/modules/content/\"><channel><title>News</title>" +
                      "<item><title>New detector</title><link>https://news.example/new-detector</link><content:encoded><![CDATA[" +
                      "<p>Image 1: the detector</p><p>It&#39;s here: a detector with 100 µm pixels and more.</p>]]></content:encoded></item>" +
                      "<item><title>Older</title><link>https://news.example/older</link><content:encoded>old</content:encoded></item></channel></rss>";
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            // Serves exactly one connection. The request is read once and not parsed.
            var serving = Task.Run(async () =>
            {
                using var client = await server.AcceptTcpClientAsync();
                using var stream = client.GetStream();
                await stream.ReadAsync(new byte[4096]);
                // Content-Length is the UTF-8 byte count, which is larger than the character count
                // because "µ" takes two bytes.
                var body = Encoding.UTF8.GetBytes(rss);
                await stream.WriteAsync(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Type: application/rss+xml\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
                await stream.WriteAsync(body);
            });

            // 20 is the body length: "It's here: a detecto" has 20 characters, followed by "...".
            var story = await new OnlineFeed($"http://127.0.0.1:{((IPEndPoint)server.LocalEndpoint).Port}/feed", 20).GetFirstAsync();
            // Awaiting the server task surfaces any error it raised before the assertions run.
            await serving;
            server.Stop();

            Assert.Equal("New detector", story.Title);
            Assert.Equal("https://news.example/new-detector", story.Url);
            Assert.Equal("It's here: a detecto...", story.Body);
        }

        /// <summary>
        /// Taps a tab by clicking the only button inside it.
        /// </summary>
        private static void Tap(TabItem tab) => Run(() => Tree(tab).OfType<Button>().Single().SendClicked(), () => true);

        /// <summary>Presses the plus or minus button in the row of the named tool.</summary>
        private static void PressButtonOf(HorizontalListView list, string tool)
        {
            // The cast throws if a button's parameter is not a NamedValue<object>.
            var button = Tree(list).OfType<ImageButton>().Single(b => ((NamedValue<object>)b.CommandParameter).Name == tool);
            Run(() => button.Command.Execute(button.CommandParameter), () => true);
        }
    }
}
