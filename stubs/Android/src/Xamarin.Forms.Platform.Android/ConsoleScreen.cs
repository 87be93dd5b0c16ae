// Stand-in for Xamarin.Forms' Android renderers and the phone's screen: the page on top is laid out on a
// 411x731 screen and printed as text, every visible element numbered; commands act on those numbers as
// taps, typing, picking, toggling and touches would. Toasts, alerts and opened addresses are printed too;
// alerts are answered with their first (accept) button.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Android.OS;
using SkiaSharp;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class ConsoleScreen
    {
        public const double Width = 411;
        public const double Height = 731;
        // Pixels per device-independent unit, as on a 1080x1920 phone.
        public const double Density = 2.625;
        private const double NavigationBarHeight = 56;

        private static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(150);
        private static readonly TimeSpan Limit = TimeSpan.FromSeconds(20);
        private static readonly ConcurrentQueue<string> Notices = new ConcurrentQueue<string>();
        private static readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        // A canvas keeps what it drew last (an SKImage) in this property of the SkiaSharp.Views.Forms stand-in.
        private const string DrawingProperty = "LastDrawing";
        private static readonly object Subscriber = new object();
        private static readonly List<Target> Targets = new List<Target>();
        private static List<Page> _shown = new List<Page>();
        private static bool _attached;

        /// <summary>Something the phone shows besides the page (toast, alert, an address opened elsewhere).</summary>
        public static void Notify(string text) => Notices.Enqueue(text);

        internal static void Attach()
        {
            if (_attached)
            {
                return;
            }

            _attached = true;
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, args) =>
            {
                var answer = args.Accept ?? args.Cancel;
                Notify($"alert \"{args.Title}\": {args.Message} [{string.Join(" | ", new[] { args.Accept, args.Cancel }.Where(b => b != null))}] -> {answer}");
                // Answers at once, with Accept if the alert has one and Cancel otherwise, where
                // Android shows a dialog and waits for the user; the result is true only when an
                // Accept button exists.
                args.SetResult(args.Accept != null);
            });
        }

        /// <summary>
        /// Runs the main thread until the app is idle, lets pages that came on top appear (and run what that
        /// starts), lays the top page out on the screen and prints it.
        /// </summary>
        public static void Refresh()
        {
            Looper.MainLooper.RunUntilIdle(Quiet, Limit);
            // Appearing and Disappearing go out here only while Refresh runs, in up to five rounds
            // so that pages put on top during Appearing get theirs too, rather than as each page
            // is shown on Android.
            for (var round = 0; round < 5; round++)
            {
                var chain = Chain();
                var changed = !chain.SequenceEqual(_shown);
                if (changed)
                {
                    foreach (var page in _shown.Except(chain).Reverse())
                    {
                        page.SendDisappearing();
                    }

                    foreach (var page in chain)
                    {
                        page.IsPlatformEnabled = true;
                        page.SendAppearing();
                    }

                    _shown = chain;
                }

                if (chain.Count > 0)
                {
                    var top = chain[^1];
                    Enable(top);
                    top.Layout(new Rectangle(0, 0, Width, Height - (HasNavigationBar(chain) ? NavigationBarHeight : 0)));
                    top.ForceLayout();
                }

                Looper.MainLooper.RunUntilIdle(Quiet, Limit);
                if (!changed)
                {
                    break;
                }
            }

            Print();
        }

        /// <summary>The back key as Forms handles it: the main page. False lets the activity finish.</summary>
        public static bool SendBackButtonPressed() => Application.Current?.MainPage?.SendBackButtonPressed() ?? false;

        /// <summary>Carries out one command on the numbered elements; returns an error text, or null.</summary>
        public static string? Execute(string command)
        {
            var parts = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2 || !int.TryParse(parts[1], out var number))
            {
                return "commands: tap N | type N TEXT | pick N ITEM | toggle N | drag N X1 Y1 X2 Y2 [X3 Y3 X4 Y4] | save N FILE.png | back | quit";
            }

            if (number < 1 || number > Targets.Count)
            {
                return $"no element {number} on the screen";
            }

            var target = Targets[number - 1];
            var rest = string.Join(' ', parts.Skip(2));
            switch (parts[0])
            {
                case "tap":
                    // A tap falls back to the nearest ancestor's tap recognizer below the page and
                    // then to the item row, much as a touch on Android passes up to parents that
                    // take it.
                    var tap = target.Tap ?? AncestorTap(target.Element) ?? target.Row?.Tap;
                    if (target.Element is VisualElement { IsEnabled: false })
                    {
                        return $"element {number} is disabled";
                    }

                    if (tap == null)
                    {
                        return $"nothing reacts to a tap on element {number}";
                    }

                    tap();
                    return null;
                case "type" when target.Type != null:
                    target.Type(rest);
                    return null;
                case "pick" when target.Pick != null:
                    return target.Pick(rest);
                case "toggle" when target.Toggle != null:
                    target.Toggle();
                    return null;
                case "drag" when target.Element is VisualElement view && (parts.Length == 6 || parts.Length == 10):
                    var c = parts.Skip(2).Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();
                    var second = c.Length == 8 ? (new Point(c[4], c[5]), new Point(c[6], c[7])) : ((Point, Point)?)null;
                    return ConsoleRenderer.Drag(view, new Point(c[0], c[1]), new Point(c[2], c[3]), second) ? null : $"no view took the touch on element {number}";
                case "save" when target.Element != null && parts.Length == 3:
                    return Save(target.Element, parts[2]);
                default:
                    return $"cannot {parts[0]} element {number}";
            }
        }

        private static List<Page> Chain()
        {
            var chain = new List<Page>();
            var page = Application.Current?.MainPage;
            while (page != null)
            {
                chain.Add(page);
                page = page switch
                {
                    IPageContainer<Page> container => container.CurrentPage,
                    _ => null,
                };
            }

            return chain;
        }

        private static bool HasNavigationBar(List<Page> chain)
            => chain.OfType<NavigationPage>().Any() && NavigationPage.GetHasNavigationBar(chain[^1]);

        private static void Enable(Element element)
        {
            if (element is VisualElement visual)
            {
                visual.IsPlatformEnabled = true;
                ConsoleRenderer.Attach(visual);
            }

            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                Enable(child);
            }
        }

        private static void Print()
        {
            Targets.Clear();
            var chain = Chain();
            var output = new StringBuilder();
            if (chain.Count == 0)
            {
                output.AppendLine("==== (blank screen) ====");
            }
            else
            {
                var top = chain[^1];
                var title = string.Join(" > ", chain.Where(p => p is not NavigationPage && !string.IsNullOrEmpty(p.Title)).Select(p => p.Title));
                var navigation = chain.OfType<NavigationPage>().LastOrDefault();
                var back = navigation != null && navigation.Navigation.NavigationStack.Count > 1 ? "<- " : string.Empty;
                output.AppendLine($"==== {back}{title} ====");

                var bar = new StringBuilder();
                foreach (var item in chain.SelectMany(p => p.ToolbarItems))
                {
                    var target = Add(null, item.IsEnabled ? (Action)(() => ((IMenuItemController)item).Activate()) : null, null);
                    bar.Append($"[{target}] {(string.IsNullOrEmpty(item.Text) ? Describe(item.IconImageSource) : item.Text)}{(item.IsEnabled ? string.Empty : " (disabled)")}  ");
                }

                if (bar.Length > 0)
                {
                    output.AppendLine("toolbar: " + bar.ToString().TrimEnd());
                }

                Walk(top, 0, null, output);
            }

            while (Notices.TryDequeue(out var notice))
            {
                output.AppendLine("-- " + notice);
            }

            Console.Out.Write(output.ToString());
            Console.Out.Flush();
        }

        private static void Walk(Element element, int depth, Target? row, StringBuilder output)
        {
            if (element is VisualElement { IsVisible: false })
            {
                return;
            }

            if (HasDrawing(element))
            {
                var view = (VisualElement)element;
                Line(output, depth, Add(element, Gesture(element), row), $"{Kind(element)} {view.Width:0}x{view.Height:0} (canvas)");
                return;
            }

            switch (element)
            {
                case Label label:
                    Line(output, depth, Add(element, Gesture(element), row), $"{Kind(element)} {Quote(label.Text)}");
                    return;
                case Entry entry:
                    Line(output, depth, Add(element, null, row, type: text => TypeInto(entry, text)), $"{Kind(element)} {Quote(entry.Text)}{(string.IsNullOrEmpty(entry.Text) ? $" (placeholder {Quote(entry.Placeholder)})" : string.Empty)}");
                    return;
                case Button button:
                    Line(output, depth, Add(element, () => Click(button), row), $"{Kind(element)} {Quote(button.Text)}{Disabled(button)}");
                    return;
                case ImageButton imageButton:
                    Line(output, depth, Add(element, () => Click(imageButton), row), $"{Kind(element)} {Describe(imageButton.Source)}{Disabled(imageButton)}");
                    return;
                case Picker picker:
                    Line(output, depth, Add(element, null, row, pick: item => Pick(picker, item)),
                        $"{Kind(element)} {Quote(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : picker.Title)} of: {string.Join(" | ", picker.Items)}{Disabled(picker)}");
                    return;
                case CheckBox check:
                    Action flipCheck = () => check.IsChecked = !check.IsChecked;
                    Line(output, depth, Add(element, flipCheck, row, toggle: flipCheck), $"{Kind(element)} [{(check.IsChecked ? "x" : " ")}]");
                    return;
                case Slider slider:
                    Line(output, depth, Add(element, null, row, type: text => slider.Value = double.Parse(text, CultureInfo.InvariantCulture)), $"{Kind(element)} {slider.Value:0.###} ({slider.Minimum:0.###}..{slider.Maximum:0.###})");
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Line(output, depth, Add(element, null, row), $"{Kind(element)} (busy)");
                    }

                    return;
                case Image image:
                    Line(output, depth, Add(element, Gesture(element), row), $"{Kind(element)} {Describe(image.Source)}");
                    return;
                case BoxView box:
                    if (Gesture(box) != null)
                    {
                        Line(output, depth, Add(element, Gesture(element), row), Kind(element));
                    }

                    return;
                case WebView web:
                    Line(output, depth, Add(web, null, row), $"{Kind(web)} {(web.Source as UrlWebViewSource)?.Url}");
                    return;
                case ListView list:
                    WalkListView(list, depth, row, output);
                    return;
                case ItemsView items:
                    WalkItemsView(items, depth, row, output);
                    return;
            }

            var children = ((IElementController)element).LogicalChildren;
            if (element is View && Gesture(element) != null)
            {
                row = Add(element, Gesture(element), row);
                Line(output, depth, row, $"{Kind(element)} (tappable)");
                depth++;
            }
            else if (element is View && children.Count == 0 && element is not Layout && element is not TemplatedView && element is not ScrollView && element is not ContentPresenter)
            {
                Line(output, depth, Add(element, null, row), Kind(element));
            }

            foreach (var child in children.ToList())
            {
                Walk(child, depth, row, output);
            }
        }

        private static void WalkListView(ListView list, int depth, Target? row, StringBuilder output)
        {
            var controller = (IListViewController)list;
            if (controller.HeaderElement != null)
            {
                Walk(controller.HeaderElement, depth, row, output);
            }

            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < items.Count; i++)
            {
                var (index, cell) = (i, items[i]);
                WalkCell(list, cell, () => list.NotifyRowTapped(index, cell), depth, output);
            }
        }

        private static void WalkCell(ListView list, Cell cell, Action tap, int depth, StringBuilder output)
        {
            var selected = list.SelectedItem != null && Equals(cell.BindingContext, list.SelectedItem) ? " *" : string.Empty;
            var disabled = cell.IsEnabled ? string.Empty : " (disabled)";
            switch (cell)
            {
                case ViewCell viewCell when viewCell.View != null:
                    var rowTarget = Add(cell, tap, null);
                    Line(output, depth, rowTarget, $"Row{selected}{disabled}");
                    // Row height comes from the cell, else the list's RowHeight, else it is
                    // measured; unlike Android's list, every row is laid out and printed, not only
                    // those on the screen.
                    var height = cell.Height > 0 ? cell.Height : list.RowHeight > 0 ? list.RowHeight : -1;
                    LayoutItem(viewCell.View, Width, height);
                    Walk(viewCell.View, depth + 1, rowTarget, output);
                    break;
                default:
                    Line(output, depth, Add(cell, tap, null), $"Row{selected} {Kind(cell)}{disabled}");
                    break;
            }
        }

        private static void WalkItemsView(ItemsView items, int depth, Target? row, StringBuilder output)
        {
            var source = items.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var views = ItemViews.GetOrCreateValue(items);
            foreach (var gone in views.Keys.Except(source).ToList())
            {
                items.RemoveLogicalChild(views[gone]);
                views.Remove(gone);
            }

            var span = items is StructuredItemsView { ItemsLayout: GridItemsLayout grid } ? Math.Max(1, grid.Span) : 1;
            foreach (var item in source)
            {
                var selectable = items as SelectableItemsView;
                var selected = selectable != null && Equals(selectable.SelectedItem, item) ? " *" : string.Empty;
                // With SelectionMode None an item takes no tap; otherwise the tap sets
                // SelectedItem, also in Multiple mode, where Android would add the item to
                // SelectedItems.
                Action? select = selectable == null || selectable.SelectionMode == SelectionMode.None ? null : () => selectable.SelectedItem = item;
                if (!views.TryGetValue(item, out var view))
                {
                    var content = items.ItemTemplate?.CreateContent();
                    view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    items.AddLogicalChild(view);
                    views[item!] = view;
                }

                var itemTarget = Add(view, Gesture(view) ?? select, row);
                Line(output, depth, itemTarget, $"Item{selected}");
                Enable(view);
                LayoutItem(view, Width / span, -1);
                Walk(view, depth + 1, itemTarget, output);
            }
        }

        private static void LayoutItem(View view, double width, double height)
        {
            Enable(view);
            if (height <= 0)
            {
                height = view.Measure(width, double.PositiveInfinity, MeasureFlags.IncludeMargins).Request.Height;
            }

            view.Layout(new Rectangle(0, 0, width, Math.Max(height, 1)));
        }

        private static void Click(IButtonController button)
        {
            button.SendPressed();
            button.SendReleased();
            button.SendClicked();
        }

        private static void TypeInto(Entry entry, string text)
        {
            var controller = (IVisualElementController)entry;
            // Focused, then Text set in one step (one TextChanged for the whole text, where typing
            // on a phone changes it per key), then Completed as from the keyboard's done key, then
            // Unfocused.
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
            entry.Text = text;
            entry.SendCompleted();
            controller.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        private static string? Pick(Picker picker, string item)
        {
            var index = picker.Items.IndexOf(picker.Items.FirstOrDefault(i => string.Equals(i, item, StringComparison.OrdinalIgnoreCase)) ?? "\0");
            if (index < 0)
            {
                var matches = picker.Items.Where(i => i.StartsWith(item, StringComparison.OrdinalIgnoreCase)).ToList();
                index = matches.Count == 1 ? picker.Items.IndexOf(matches[0]) : -1;
            }

            if (index < 0)
            {
                return $"no item {Quote(item)} in that picker";
            }

            picker.SelectedIndex = index;
            return null;
        }

        private static Action? Gesture(Element element)
        {
            // Only recognizers needing a single tap fire here; Forms on Android also fires those
            // needing two or more taps. A tap fires every such recognizer on the element, in the
            // order they were added.
            var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().Where(g => g.NumberOfTapsRequired <= 1).ToList();
            return taps == null || taps.Count == 0 ? null : () => taps.ForEach(g => g.SendTapped((View)element));
        }

        // A tap on an element without a tap of its own goes to the nearest container that takes taps.
        private static Action? AncestorTap(Element? element)
        {
            for (var parent = element?.Parent; parent != null && parent is not Page; parent = parent.Parent)
            {
                if (Gesture(parent) is Action tap)
                {
                    return tap;
                }
            }

            return null;
        }

        private static bool HasDrawing(Element element) => element.GetType().GetProperty(DrawingProperty) != null;

        private static string? Save(Element element, string file)
        {
            var drawing = Drawing(element);
            if (drawing == null)
            {
                return "that element has no canvas that drew something";
            }

            using var data = drawing.Encode(SKEncodedImageFormat.Png, 100);
            using (var stream = File.Create(file))
            {
                data.SaveTo(stream);
            }

            Notify($"saved {file}");
            return null;
        }

        private static SKImage? Drawing(Element element)
        {
            if (element.GetType().GetProperty(DrawingProperty)?.GetValue(element) is SKImage drawing)
            {
                return drawing;
            }

            return ((IElementController)element).LogicalChildren.Select(Drawing).FirstOrDefault(d => d != null);
        }

        private static Target Add(Element? element, Action? tap, Target? row, Action<string>? type = null, Func<string, string?>? pick = null, Action? toggle = null)
        {
            var target = new Target(Targets.Count + 1, element, tap, row, type, pick, toggle);
            Targets.Add(target);
            return target;
        }

        private static void Line(StringBuilder output, int depth, Target target, string text)
        {
            var prefix = new string(' ', depth * 2) + $"[{target.Number}] ";
            output.Append(prefix).AppendLine(text.Replace("\n", "\n" + new string(' ', prefix.Length)));
        }

        private static string Kind(object element)
        {
            var name = element.GetType().Name;
            var tick = name.IndexOf('`');
            return tick < 0 ? name : name[..tick];
        }

        private static string Quote(string? text) => "\"" + (text ?? string.Empty) + "\"";

        private static string Disabled(VisualElement element) => element.IsEnabled ? string.Empty : " (disabled)";

        private static string Describe(ImageSource? source) => source switch
        {
            null => "(no image)",
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri?.ToString() ?? "(uri)",
            FontImageSource font => $"glyph {string.Join(" ", (font.Glyph ?? string.Empty).Select(c => $"U+{(int)c:X4}"))}",
            _ => $"({Kind(source)})",
        };

        private sealed record Target(int Number, Element? Element, Action? Tap, Target? Row, Action<string>? Type, Func<string, string?>? Pick, Action? Toggle)
        {
            public override string ToString() => Number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
