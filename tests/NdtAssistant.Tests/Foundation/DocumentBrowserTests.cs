/*
 * Drives DocumentBrowser's history with a resolver that opens a web document titled by its
 * identifier and throws for "bad". The tests check moving back and forward, GoTo dropping the
 * forward steps, a failed GoTo leaving the history as it was, and a limit of twenty entries that
 * discards the oldest.
 */
using System;
using BrariTia.Foundation.DocumentBrowser;
using BrariTia.Foundation.DocumentBrowser.Contracts;
using Xunit;

namespace NdtAssistant.Tests.Foundation
{
    public class DocumentBrowserTests
    {
        private class Resolver : IContentResolver
        {
            public IDocument Open(string resourceIdentifier) =>
                resourceIdentifier == "bad" ? throw new NotImplementedException() : new ExternalWebDocument(resourceIdentifier);
        }

        [Fact]
        public void NavigatesBackAndForwardAndDropsForwardStepsOnGoTo()
        {
            var browser = new DocumentBrowser(new Resolver());
            browser.GoTo("a");
            browser.GoTo("b");
            browser.GoTo("c");

            browser.GoBack();
            browser.GoBack();
            Assert.Equal("a", browser.CurrentDocument.Title);
            Assert.False(browser.CanGoBack);

            browser.GoForward();
            Assert.Equal("b", browser.CurrentDocument.Title);

            browser.GoTo("d");
            Assert.False(browser.CanGoForward);
            browser.GoBack();
            Assert.Equal("b", browser.CurrentDocument.Title);

            // The failed open leaves b current and keeps d as a forward step, so the history is
            // changed only after Open returns a document.
            Assert.Throws<NotImplementedException>(() => browser.GoTo("bad"));
            Assert.Equal("b", browser.CurrentDocument.Title);
            Assert.True(browser.CanGoForward);
        }

        [Fact]
        public void KeepsTheNewestTwentySteps()
        {
            var browser = new DocumentBrowser(new Resolver());
            for (var i = 0; i < 25; i++)
                browser.GoTo(i.ToString());

            // After 25 visits only "5" to "24" remain. Nineteen steps back from "24" reach "5",
            // the oldest entry kept.
            Assert.Equal(20, browser.History.Size);
            Assert.Equal("24", browser.CurrentDocument.Title);
            for (var i = 0; i < 19; i++)
                browser.GoBack();
            Assert.Equal("5", browser.CurrentDocument.Title);
        }
    }
}
