// Stand-in for Sharpnado.Presentation.Forms (CustomViews.Tabs.TabItem, TabTextItem, UnderlinedTabItem): written from
// the app's calls, not the real library.
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.CustomViews.Tabs
{
    /// <summary>
    /// One tab of a <see cref="TabHostView"/>; the host sets <see cref="IsSelected"/>.
    /// </summary>
    public abstract class TabItem : ContentView
    {
        public static readonly BindableProperty SelectedTabColorProperty = BindableProperty.Create(
            nameof(SelectedTabColor), typeof(Color), typeof(TabItem), Color.Accent,
            propertyChanged: (b, o, n) => ((TabItem)b).OnSelectionChanged());

        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(
            nameof(IsSelected), typeof(bool), typeof(TabItem), false,
            propertyChanged: (b, o, n) => ((TabItem)b).OnSelectionChanged());

        public Color SelectedTabColor
        {
            get => (Color)GetValue(SelectedTabColorProperty);
            set => SetValue(SelectedTabColorProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        /// <summary>
        /// Makes this tab the selected one of its host.
        /// </summary>
        protected void Select()
        {
            (Parent as TabHostView)?.Select(this);
        }

        protected abstract void OnSelectionChanged();
    }

    /// <summary>
    /// A tab showing <see cref="Label"/> as a button: tapping it selects the tab. The text is in
    /// <see cref="TabItem.SelectedTabColor"/> when selected, else in <see cref="UnselectedLabelColor"/>.
    /// </summary>
    public class TabTextItem : TabItem
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(TabTextItem), null,
            propertyChanged: (b, o, n) => ((TabTextItem)b).TabButton.Text = (string)n);

        public static readonly BindableProperty UnselectedLabelColorProperty = BindableProperty.Create(
            nameof(UnselectedLabelColor), typeof(Color), typeof(TabTextItem), Color.Gray,
            propertyChanged: (b, o, n) => ((TabTextItem)b).OnSelectionChanged());

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
            nameof(FontFamily), typeof(string), typeof(TabTextItem), null,
            propertyChanged: (b, o, n) => ((TabTextItem)b).TabButton.FontFamily = (string)n);

        public static readonly BindableProperty LabelSizeProperty = BindableProperty.Create(
            nameof(LabelSize), typeof(double), typeof(TabTextItem), 14d,
            propertyChanged: (b, o, n) => ((TabTextItem)b).TabButton.FontSize = (double)n);

        public TabTextItem()
        {
            TabButton = new Button
            {
                BackgroundColor = Color.Transparent,
                FontSize = LabelSize,
                Command = new Command(Select)
            };
            Content = TabButton;
            OnSelectionChanged();
        }

        public string? Label
        {
            get => (string?)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public Color UnselectedLabelColor
        {
            get => (Color)GetValue(UnselectedLabelColorProperty);
            set => SetValue(UnselectedLabelColorProperty, value);
        }

        public string? FontFamily
        {
            get => (string?)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double LabelSize
        {
            get => (double)GetValue(LabelSizeProperty);
            set => SetValue(LabelSizeProperty, value);
        }

        protected Button TabButton { get; }

        protected override void OnSelectionChanged()
        {
            TabButton.TextColor = IsSelected ? SelectedTabColor : UnselectedLabelColor;
        }
    }

    /// <summary>
    /// A text tab with a line under the selected one.
    /// </summary>
    public class UnderlinedTabItem : TabTextItem
    {
        private readonly BoxView _underline = new BoxView { HeightRequest = 2, IsVisible = false };

        public UnderlinedTabItem()
        {
            Content = new StackLayout { Spacing = 0, Children = { TabButton, _underline } };
            OnSelectionChanged();
        }

        protected override void OnSelectionChanged()
        {
            base.OnSelectionChanged();
            _underline.Color = SelectedTabColor;
            _underline.IsVisible = IsSelected;
        }
    }
}
