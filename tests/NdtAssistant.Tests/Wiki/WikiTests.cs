using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Autofac;
using BrariTia.Foundation.DocumentBrowser;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using BrariTia.Foundation.DocumentBrowser.Xamarin;
using BrariTia.NdtAssistant.Wiki;
using NdtAssistant.Tests.App;
using Xamarin.Forms;
using Xunit;

namespace NdtAssistant.Tests.Wiki
{
    // Sets up the main looper and Forms, which the app tests share, so it runs with them.
    [Collection(nameof(AppStartTests))]
    public class WikiTests
    {
        /// <summary>
        /// Runs each action at once on the calling thread, so the view is already updated when a
        /// navigation call returns.
        /// </summary>
        private class InlineDispatcher : IDispatcher
        {
            public bool IsInvokeRequired => false;
            public void BeginInvokeOnMainThread(Action action) => action();
        }

        /// <summary>
        /// Each call builds a new container from the wiki module and opens a lifetime scope on it.
        /// </summary>
        private static ILifetimeScope Scope()
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<NdtWikiBootstrapper>();
            return builder.Build().BeginLifetimeScope();
        }

        private static string RepositoryRoot([CallerFilePath] string path = "") =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path)!, "..", "..", ".."));

        /// <summary>
        /// Flattens the visual tree depth-first, each child followed by its descendants. Content
        /// views and scroll views give their one content and layouts give their children. Anything
        /// else is a leaf, and null contents are dropped.
        /// </summary>
        private static IEnumerable<View> Tree(Element element)
        {
            var children = element switch
            {
                ContentView c => new[] { c.Content },
                ScrollView s => new[] { s.Content },
                Layout<View> l => l.Children.ToArray(),
                _ => new View[0]
            };
            return children.Where(v => v != null).SelectMany(v => new[] { v }.Concat(Tree(v)));
        }

        [Fact]
        public void ContentResolverOpensEveryPageAndTableTheCodeNames()
        {
            var uris = Directory.EnumerateFiles(RepositoryRoot(), "*", SearchOption.AllDirectories)
                .Where(f => (f.EndsWith(".cs") || f.EndsWith(".md")) && !f.Contains($"{Path.DirectorySeparatorChar}tests{Path.DirectorySeparatorChar}"))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"local://[\w.]+\.(md|csv)").Select(m => m.Value))
                .Distinct().ToArray();
            var resolver = Scope().Resolve<IContentResolver>();

            // Requires the scan to find at least this many distinct URIs before any are opened.
            Assert.True(uris.Length >= 19);
            foreach (var uri in uris)
            {
                var document = resolver.Open(uri);
                Assert.False(string.IsNullOrWhiteSpace(document.Title), uri);
                // A table must have more than one row.
                if (document is TableDocument table)
                    Assert.True(table.Table.Count() > 1, uri);
            }
        }

        [Fact]
        public void BrowserViewRendersEachKindOfDocument()
        {
            // As the host starts: this thread becomes the main thread, then the platform is set up.
            global::Android.OS.Looper.PrepareMainLooper();
            Forms.Init(global::Android.App.Application.Context, null);
            var scope = Scope();
            var browser = scope.Resolve<DocumentBrowser>();
            var view = new DocumentBrowserView(browser, new InlineDispatcher(), scope.Resolve<IEnumerable<IRenderStrategy>>());
            // With no document loaded yet, the title is the blank-document text.
            Assert.Equal("Blank document", view.ViewModel.Title);

            // Following a link from the home page and going back is HelpTests', through the app.
            view.ViewModel.HomePage = "local://BrariTia.NdtAssistant.Wiki.Homepage.md";
            // The home page's markdown must yield a bold Label reading Geometry somewhere in the
            // tree.
            Assert.Contains(Tree(view).OfType<Label>(), l => l.Text == "Geometry" && l.FontAttributes == FontAttributes.Bold);

            browser.GoTo("local://BrariTia.NdtAssistant.Wiki.Iqi.NormGlossary.Welding.csv");
            // A CSV renders as exactly one Grid of Labels, and its first cell must be bold.
            var cells = Tree(view).OfType<Grid>().Single().Children.OfType<Label>().ToList();
            Assert.Equal(FontAttributes.Bold, cells[0].FontAttributes);
            Assert.Contains(cells, c => c.Text == "ISO 17636-1");

            // An embed address is shown in a WebView whose URL source is the same address.
            browser.GoTo("https://www.youtube-nocookie.com/embed/x");
            Assert.Equal("https://www.youtube-nocookie.com/embed/x", ((UrlWebViewSource)Tree(view).OfType<WebView>().Single().Source).Url);
            // Another web address is not loaded and appears only as Label text.
            browser.GoTo("https://example.org/");
            Assert.Contains(Tree(view).OfType<Label>(), l => l.Text == "https://example.org/");

            // Going home returns to the HomePage set earlier, whose title is the wiki's name.
            view.ViewModel.GoHomeCommand.Execute(null);
            Assert.Equal("NDT Assistant Wiki", view.ViewModel.Title);
        }
    }
}
