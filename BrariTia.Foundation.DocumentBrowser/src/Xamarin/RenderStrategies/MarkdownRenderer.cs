/*
 * Parses the document's Markdown with Markdig and flattens the block tree into a vertical stack of
 * labels inside a ScrollView. AddBlock walks the blocks recursively and carries a text prefix that
 * each list item extends with a bullet. Headings and paragraphs go to AddInlines, which turns
 * their inline nodes into labels. Each link gets its own tappable label that calls GoTo on the
 * browser. TextOf reduces an inline node to plain text.
 */
using System.Linq;
using System.Text;
using Markdig;
using Markdig.Syntax;
using Markdig.Syntax.Inlines;
using Xamarin.Forms;

namespace BrariTia.Foundation.DocumentBrowser.Xamarin.RenderStrategies
{
    /// <summary>
    /// Headings and paragraphs become labels; each link becomes a label of its own that opens its
    /// address in the browser when tapped.
    /// </summary>
    public class MarkdownRenderer : RenderStrategy<MarkdownDocument>
    {
        public override View Render(MarkdownDocument document, DocumentBrowser browser)
        {
            var layout = new StackLayout { Padding = new Thickness(8) };
            foreach (var block in Markdown.Parse(document.Markdown))
                AddBlock(layout, block, browser, string.Empty);
            return new ScrollView { Content = layout };
        }

        private static void AddBlock(StackLayout layout, Block block, DocumentBrowser browser, string prefix)
        {
            switch (block)
            {
                case HeadingBlock heading:
                    // The font shrinks by 2 per heading level: level 1 gives 24, and level 6 gives
                    // 14, the same as paragraph text.
                    AddInlines(layout, heading.Inline, browser, prefix, 26 - 2 * heading.Level, FontAttributes.Bold);
                    break;
                case ParagraphBlock paragraph:
                    AddInlines(layout, paragraph.Inline, browser, prefix, 14, FontAttributes.None);
                    break;
                // ListItemBlock is itself a ContainerBlock, so this case must come before the
                // general one. Nesting adds another bullet: an item inside a list inside an item
                // gets "• • ".
                case ListItemBlock item:
                    foreach (var child in item)
                        AddBlock(layout, child, browser, prefix + "• ");
                    break;
                case ContainerBlock container:
                    foreach (var child in container)
                        AddBlock(layout, child, browser, prefix);
                    break;
                // Any other leaf with lines, such as a code block, is shown as its raw lines.
                // Leaves without lines add nothing.
                case LeafBlock leaf when leaf.Lines.Count > 0:
                    layout.Children.Add(new Label { Text = prefix + leaf.Lines.ToString(), FontSize = 14 });
                    break;
            }
        }

        /// <summary>
        /// Text runs between links are collected into one label each.
        /// </summary>
        private static void AddInlines(StackLayout layout, ContainerInline? inlines, DocumentBrowser browser, string prefix,
            double fontSize, FontAttributes fontAttributes)
        {
            // The prefix only starts the first text run. Flush clears the whole buffer, so text
            // after a link carries no bullet.
            var text = new StringBuilder(prefix);
            void Flush()
            {
                // This skips runs that are blank or consist only of the prefix. A lone "• " trims
                // to "•", so the trim test alone would not catch it.
                if (text.ToString().Trim().Length > 0 && text.ToString() != prefix)
                    layout.Children.Add(new Label { Text = text.ToString().Trim(), FontSize = fontSize, FontAttributes = fontAttributes });
                text.Clear();
            }

            foreach (var inline in inlines ?? Enumerable.Empty<Inline>())
            {
                if (inline is LinkInline link && !link.IsImage)
                {
                    Flush();
                    // The URL is captured for the tap command; a missing Url becomes an empty
                    // string.
                    var url = link.Url ?? string.Empty;
                    var label = new Label
                    {
                        Text = prefix + TextOf(link),
                        FontSize = fontSize,
                        TextColor = Color.RoyalBlue,
                        TextDecorations = TextDecorations.Underline
                    };
                    label.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => browser.GoTo(url)) });
                    layout.Children.Add(label);
                    continue;
                }
                // Image links fall through to here. LinkInline is a ContainerInline, so TextOf
                // contributes the image's alt text.
                text.Append(TextOf(inline));
            }
            Flush();
        }

        private static string TextOf(Inline inline)
        {
            switch (inline)
            {
                case LiteralInline literal:
                    return literal.Content.ToString();
                case CodeInline code:
                    return code.Content;
                case AutolinkInline autolink:
                    return autolink.Url;
                case LineBreakInline lineBreak:
                    // A soft break becomes a space, so wrapped source lines join into one line; a
                    // hard break keeps a newline.
                    return lineBreak.IsHard ? "\n" : " ";
                case ContainerInline container:
                    return string.Concat(container.Select(TextOf));
                default:
                    return string.Empty;
            }
        }
    }
}
