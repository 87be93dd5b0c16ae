// Stand-in for Sharpnado.Presentation.Forms (CustomViews.Tabs.TabHostView, ViewSwitcher): written from the app's
// calls, not the real library.
using System.Linq;
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.CustomViews.Tabs
{
    /// <summary>
    /// A row of tabs (its children, one column each). Tapping a tab sets <see cref="SelectedIndex"/>, which binds
    /// two-way by default, e.g. to a <see cref="ViewSwitcher"/>.
    /// </summary>
    public class TabHostView : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((TabHostView)b).UpdateTabs());

        public TabHostView()
        {
            ColumnSpacing = 0;
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        internal void Select(TabItem tab)
        {
            SelectedIndex = Children.OfType<TabItem>().ToList().IndexOf(tab);
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is TabItem tab)
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                SetColumn(tab, ColumnDefinitions.Count - 1);
                UpdateTabs();
            }
        }

        private void UpdateTabs()
        {
            var tabs = Children.OfType<TabItem>().ToList();
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].IsSelected = i == SelectedIndex;
            }
        }
    }

    /// <summary>
    /// Shows the child at <see cref="SelectedIndex"/> and hides the others.
    /// </summary>
    public class ViewSwitcher : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(
            nameof(SelectedIndex), typeof(int), typeof(ViewSwitcher), 0,
            propertyChanged: (b, o, n) => ((ViewSwitcher)b).UpdateViews());

        public static readonly BindableProperty AnimateProperty = BindableProperty.Create(
            nameof(Animate), typeof(bool), typeof(ViewSwitcher), false);

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// Whether a switch is animated; the stand-in switches at once.
        /// </summary>
        public bool Animate
        {
            get => (bool)GetValue(AnimateProperty);
            set => SetValue(AnimateProperty, value);
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            UpdateViews();
        }

        private void UpdateViews()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                Children[i].IsVisible = i == SelectedIndex;
            }
        }
    }
}
