/*
 * Shows a view model's pinned tools in a grid collection view and keeps the card's height in step
 * with how many tools there are. Setting ViewModel moves the collection-change subscription to the
 * new tools list, and each change to that list raises a change notice for PinnedToolsViewHeight,
 * which counts rows from the per-row setting. Selecting an item runs its command and clears the
 * selection.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using BrariTia.NdtAssistant.PortableApp.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Views.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinnedToolsCard
    {
        /// <summary>
        /// The callback unhooks the old list before hooking the new one, so a replaced view model
        /// stops resizing this card. It then raises the height change once, even for null, because
        /// swapping lists fires no collection event.
        /// </summary>
        public static readonly BindableProperty ViewModelProperty = BindableProperty.Create(
            nameof(ViewModel), typeof(PinnedToolsViewModel),
            typeof(PinnedToolsCard),
            null,
            BindingMode.OneWay,
            null,
            (instance, oldValue, newValue) => {
                if (oldValue is PinnedToolsViewModel oldVm) {
                    oldVm.PinnedTools.CollectionChanged -= ((PinnedToolsCard) instance).PinnedToolsOnCollectionChanged;
                }
                if (newValue is PinnedToolsViewModel vm) {
                    vm.PinnedTools.CollectionChanged += ((PinnedToolsCard) instance).PinnedToolsOnCollectionChanged;
                }
                ((PinnedToolsCard) instance).PinnedToolsOnCollectionChanged(instance, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        );

        public PinnedToolsCard()
        {
            InitializeComponent();
        }

        public PinnedToolsViewModel ViewModel {
            get => (PinnedToolsViewModel) GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        public double PinnedToolItemHeight => 88;

        public double PinnedToolsViewHeight {
            get {
                if (ViewModel == null) {
                    return PinnedToolItemHeight;
                }

                if (_cvPinnedTools.ItemsLayout is GridItemsLayout layout) {
                    int span = ViewModel.PinnedToolsPerRow;
                    double vSpacing = layout.VerticalItemSpacing;

                    // With 5 tools, 2 per row and spacing 8, rows = ceil(2.5) = 3, giving 3 × (88
                    // + 8) + 8 = 296. An empty list still counts as one row.
                    double rows = Math.Ceiling(ViewModel.PinnedTools.Count / (double) span);
                    if (rows == 0) {
                        rows++;
                    }

                    return rows * (PinnedToolItemHeight + vSpacing) + vSpacing;
                }

                throw new InvalidOperationException("Unexpected code path. Check XAML, ensure that ItemsLayout is set BEFORE HeightRequest");
            }
        }

        private void InvokeItemCommand(object sender, SelectionChangedEventArgs e)
        {
            // Clearing SelectedItem raises this handler again with an empty selection, which
            // SingleOrDefault turns into null, so the command is not run twice. Clearing also lets
            // the same item be tapped again.
            if (e.CurrentSelection.SingleOrDefault() is Navigation.MenuItem item)
            {
                item.Command.Execute(null);
                ((CollectionView) sender).SelectedItem = null;
            }
        }

        private void PinnedToolsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(PinnedToolsViewHeight));
        }
    }
}
