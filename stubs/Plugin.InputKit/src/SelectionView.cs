// Stand-in for Plugin.InputKit (Plugin.InputKit.Shared.Controls.SelectionView): written from the app's calls, not the
// real library.
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    /// <summary>
    /// Shows one row per item of <see cref="ItemsSource"/>: a check box, ticked for the <see cref="SelectedItem"/>,
    /// and a label with the item's ToString(). Ticking the box or tapping the label selects the item; the selected
    /// item stays selected until another one is chosen.
    /// </summary>
    public class SelectionView : StackLayout
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(SelectionView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(
            nameof(SelectedItem), typeof(object), typeof(SelectionView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((SelectionView)b).UpdateRows());

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(SelectionView), Color.Accent,
            propertyChanged: (b, o, n) => ((SelectionView)b).UpdateRows());

        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public object? SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SelectionView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= view.OnCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += view.OnCollectionChanged;
            }

            view.CreateRows();
        }

        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            CreateRows();
        }

        /// <summary>
        /// Every row here gets a check box and only one item can be selected, while the real
        /// control picks the kind of row by its SelectionType, which also offers multiple
        /// selection.
        /// </summary>
        private void CreateRows()
        {
            Children.Clear();
            foreach (var item in ItemsSource ?? new object[0])
            {
                var check = new CheckBox();
                check.CheckedChanged += (s, e) =>
                {
                    if (e.Value)
                    {
                        SelectedItem = item;
                    }
                    else if (Equals(item, SelectedItem))
                    {
                        check.IsChecked = true;
                    }
                };
                var label = new Label { Text = item?.ToString(), VerticalOptions = LayoutOptions.Center };
                label.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => SelectedItem = item) });
                Children.Add(new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    BindingContext = item,
                    Children = { check, label }
                });
            }

            UpdateRows();
        }

        private void UpdateRows()
        {
            foreach (var row in Children)
            {
                var check = (CheckBox)((StackLayout)row).Children[0];
                check.Color = Color;
                check.IsChecked = Equals(row.BindingContext, SelectedItem);
            }
        }
    }
}
