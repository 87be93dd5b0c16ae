// Stand-in for Sharpnado.Presentation.Forms (RenderedViews.HorizontalListView, HorizontalListViewLayout,
// DraggableViewCell): written from the app's calls, not the real library.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Sharpnado.Presentation.Forms.RenderedViews
{
    /// <summary>
    /// Only Grid exists here; Sharpnado's HorizontalListViewLayout also has Linear and Carousel.
    /// </summary>
    public enum HorizontalListViewLayout
    {
        Grid
    }

    /// <summary>
    /// A cell of a <see cref="HorizontalListView"/> template. While a person drags it,
    /// <see cref="IsDragAndDropping"/> is true.
    /// </summary>
    public class DraggableViewCell : ViewCell
    {
        public static readonly BindableProperty IsDraggableProperty = BindableProperty.Create(
            nameof(IsDraggable), typeof(bool), typeof(DraggableViewCell), true);

        public static readonly BindableProperty IsDragAndDroppingProperty = BindableProperty.Create(
            nameof(IsDragAndDropping), typeof(bool), typeof(DraggableViewCell), false);

        public bool IsDraggable
        {
            get => (bool)GetValue(IsDraggableProperty);
            set => SetValue(IsDraggableProperty, value);
        }

        public bool IsDragAndDropping
        {
            get => (bool)GetValue(IsDragAndDroppingProperty);
            set => SetValue(IsDragAndDroppingProperty, value);
        }
    }

    /// <summary>
    /// Shows each item of <see cref="ItemsSource"/> through the cell of <see cref="ItemTemplate"/> in rows of
    /// <see cref="ColumnCount"/> (<see cref="HorizontalListViewLayout.Grid"/>), inside a scroll view. With
    /// <see cref="EnableDragAndDrop"/>, an item whose cell is draggable can be dragged (a pan gesture) to another
    /// place; the item then moves there in the ItemsSource list.
    /// </summary>
    public class HorizontalListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(HorizontalListView), null, propertyChanged: OnItemsSourceChanged);

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(HorizontalListView), null, propertyChanged: Rebuild);

        /// <summary>
        /// Build never reads this value and always lays items out in a grid, while the real view
        /// can also lay them in one scrolling line or as a carousel.
        /// </summary>
        public static readonly BindableProperty ListLayoutProperty = BindableProperty.Create(
            nameof(ListLayout), typeof(HorizontalListViewLayout), typeof(HorizontalListView), HorizontalListViewLayout.Grid);

        public static readonly BindableProperty ColumnCountProperty = BindableProperty.Create(
            nameof(ColumnCount), typeof(int), typeof(HorizontalListView), 0, propertyChanged: Rebuild);

        public static readonly BindableProperty ItemHeightProperty = BindableProperty.Create(
            nameof(ItemHeight), typeof(int), typeof(HorizontalListView), 0, propertyChanged: Rebuild);

        public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(
            nameof(ItemSpacing), typeof(int), typeof(HorizontalListView), 0, propertyChanged: Rebuild);

        public static readonly BindableProperty CollectionPaddingProperty = BindableProperty.Create(
            nameof(CollectionPadding), typeof(Thickness), typeof(HorizontalListView), default(Thickness), propertyChanged: Rebuild);

        public static readonly BindableProperty EnableDragAndDropProperty = BindableProperty.Create(
            nameof(EnableDragAndDrop), typeof(bool), typeof(HorizontalListView), false, propertyChanged: Rebuild);

        private readonly Grid _grid = new Grid();
        private readonly ScrollView _scrollView;

        public HorizontalListView()
        {
            _scrollView = new ScrollView { Content = _grid };
            Content = _scrollView;
        }

        public IEnumerable? ItemsSource
        {
            get => (IEnumerable?)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate? ItemTemplate
        {
            get => (DataTemplate?)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public HorizontalListViewLayout ListLayout
        {
            get => (HorizontalListViewLayout)GetValue(ListLayoutProperty);
            set => SetValue(ListLayoutProperty, value);
        }

        public int ColumnCount
        {
            get => (int)GetValue(ColumnCountProperty);
            set => SetValue(ColumnCountProperty, value);
        }

        public int ItemHeight
        {
            get => (int)GetValue(ItemHeightProperty);
            set => SetValue(ItemHeightProperty, value);
        }

        public int ItemSpacing
        {
            get => (int)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        public Thickness CollectionPadding
        {
            get => (Thickness)GetValue(CollectionPaddingProperty);
            set => SetValue(CollectionPaddingProperty, value);
        }

        public bool EnableDragAndDrop
        {
            get => (bool)GetValue(EnableDragAndDropProperty);
            set => SetValue(EnableDragAndDropProperty, value);
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (HorizontalListView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
            {
                oldCollection.CollectionChanged -= view.OnCollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newCollection)
            {
                newCollection.CollectionChanged += view.OnCollectionChanged;
            }

            view.Build();
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue)
        {
            ((HorizontalListView)bindable).Build();
        }

        private void OnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            Build();
        }

        private int Columns => Math.Max(1, ColumnCount);

        /// <summary>
        /// Any change clears and rebuilds every item view, with no recycling, while the real view
        /// renders through native recycling lists.
        /// </summary>
        private void Build()
        {
            _grid.Children.Clear();
            _grid.RowDefinitions.Clear();
            _grid.ColumnDefinitions.Clear();
            _grid.Padding = CollectionPadding;
            _grid.RowSpacing = ItemSpacing;
            _grid.ColumnSpacing = ItemSpacing;
            if (ItemsSource == null || ItemTemplate == null)
            {
                return;
            }

            int index = 0;
            foreach (var item in ItemsSource)
            {
                var itemView = CreateItemView(item);
                int row = index / Columns;
                int column = index % Columns;
                while (_grid.RowDefinitions.Count <= row)
                {
                    _grid.RowDefinitions.Add(new RowDefinition { Height = ItemHeight > 0 ? ItemHeight : GridLength.Auto });
                }

                while (_grid.ColumnDefinitions.Count <= column)
                {
                    _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                }

                _grid.Children.Add(itemView, column, row);
                index++;
            }
        }

        /// <summary>
        /// Makes the view of one item from the template's cell, which gives up its view to be shown in its place.
        /// </summary>
        private View CreateItemView(object item)
        {
            var cell = (ViewCell)ItemTemplate!.CreateContent();
            var itemView = new ContentView { BindingContext = item };
            cell.BindingContext = item;
            var view = cell.View;
            cell.View = null;
            itemView.Content = view;

            if (EnableDragAndDrop && cell is DraggableViewCell draggable && draggable.IsDraggable)
            {
                AddDragging(itemView, draggable, item);
            }

            return itemView;
        }

        /// <summary>
        /// A pan moves the item view with the finger; when it ends, the item moves by as many places as the
        /// distance covers (item size plus spacing per place).
        /// </summary>
        private void AddDragging(View itemView, DraggableViewCell cell, object item)
        {
            double totalY = 0;
            var pan = new PanGestureRecognizer();
            pan.PanUpdated += (s, e) =>
            {
                switch (e.StatusType)
                {
                    case GestureStatus.Started:
                        cell.IsDragAndDropping = true;
                        break;
                    case GestureStatus.Running:
                        totalY = e.TotalY;
                        itemView.TranslationY = totalY;
                        break;
                    default:
                        itemView.TranslationY = 0;
                        cell.IsDragAndDropping = false;
                        if (e.StatusType == GestureStatus.Completed)
                        {
                            Drop(item, itemView, totalY);
                        }

                        totalY = 0;
                        break;
                }
            };
            itemView.GestureRecognizers.Add(pan);
        }

        private void Drop(object item, View itemView, double totalY)
        {
            if (!(ItemsSource is IList list) || list.IsReadOnly || list.IsFixedSize)
            {
                return;
            }

            double step = Math.Max(ItemHeight, itemView.Height) + ItemSpacing;
            if (step <= 0)
            {
                return;
            }

            // Only the vertical drag counts, rounded to whole rows, so an item can move only to
            // the same column of another row; the real view lets an item be dropped on any cell.
            int places = (int)Math.Round(totalY / step) * Columns;
            int from = list.IndexOf(item);
            int to = Math.Max(0, Math.Min(list.Count - 1, from + places));
            if (from >= 0 && to != from)
            {
                list.RemoveAt(from);
                list.Insert(to, item);
            }
        }
    }
}
