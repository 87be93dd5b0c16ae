/*
 * Lets the user choose which menu tools are pinned to the dashboard. On construction it splits the
 * tools into two lists: pinned entries, in the order stored in DashboardConfig, and the remaining
 * library ids as unpinned entries. The pin and unpin commands move entries between the two
 * observable lists in memory only. BeginSave writes the pinned list back into the config entity
 * and stores it in the background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.UserInterface;
using BrariTia.NdtAssistant.PortableApp.Configuration;
using BrariTia.NdtAssistant.PortableApp.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Views.Settings
{
    public class PinnedToolManagerViewModel : NotificationObject
    {
        private readonly IConfigStore<DashboardConfig> _dashboardConfig;
        private readonly MenuItemLibrary _menuItemLibrary;
        private int _tabSelectedIndex;

        public PinnedToolManagerViewModel(IConfigStore<DashboardConfig> dashboardConfig, MenuItemLibrary menuItemLibrary)
        {
            _dashboardConfig = dashboardConfig;
            _menuItemLibrary = menuItemLibrary;

            PinnedItems = new ObservableCollection<NamedValue<object>>();
            UnpinnedItems = new ObservableCollection<NamedValue<object>>();

            // Null parameters are ignored; any other parameter must be a NamedValue<object>, or
            // the cast throws.
            PinCommand = new NotificationCommand(this, param =>
            {
                if (param != null)
                {
                    Pin((NamedValue<object>)param);
                }
            });

            UnpinCommand = new NotificationCommand(this, param =>
            {
                if (param != null)
                {
                    Unpin((NamedValue<object>)param);
                }
            });

            Populate();
        }

        public ObservableCollection<NamedValue<object>> PinnedItems { get; }
        public ObservableCollection<NamedValue<object>> UnpinnedItems { get; }
        public System.Windows.Input.ICommand PinCommand { get; }
        public System.Windows.Input.ICommand UnpinCommand { get; }

        public int TabSelectedIndex
        {
            get => _tabSelectedIndex;
            set
            {
                _tabSelectedIndex = value;
                OnPropertyChanged(nameof(TabSelectedIndex));
            }
        }

        public void BeginSave()
        {
            var configEntity = _dashboardConfig.Get();

            // The stored pinned list is replaced as a whole, so the current order of PinnedItems
            // becomes the saved order.
            configEntity.PinnedTools.Clear();
            foreach (var entry in PinnedItems)
            {
                // Values are the id strings placed there by Populate, so ToString yields the same
                // id that MenuItemLibrary.Get accepts.
                configEntity.PinnedTools.Add(entry.Value.ToString());
            }

            // The save runs on the thread pool and its task is discarded, so BeginSave returns
            // before the data is stored.
            _ = System.Threading.Tasks.Task.Run(() => _dashboardConfig.Save(configEntity));
        }

        private void Populate()
        {
            PinnedItems.Clear();
            UnpinnedItems.Clear();

            var configEntity = _dashboardConfig.Get();

            // Example: the config pins [b, a] and the library lists [a, b, c]; PinnedItems becomes
            // b, a in config order, and UnpinnedItems becomes c in library order.
            foreach (var pinned in configEntity.PinnedTools)
            {
                var menuItem = _menuItemLibrary.Get(pinned);

                PinnedItems.Add(new NamedValue<object>(pinned, menuItem.Text));
            }

            foreach (var id in _menuItemLibrary.GetAllIds())
            {
                if (!configEntity.PinnedTools.Contains(id))
                {
                    var menuItem = _menuItemLibrary.Get(id);

                    UnpinnedItems.Add(new NamedValue<object>(id, menuItem.Text));
                }
            }
        }

        /// <summary>
        /// Appends at the end of the pinned list, so a newly pinned tool is stored last on the next
        /// save.
        /// </summary>
        private void Pin(NamedValue<object> entry)
        {
            PinnedItems.Add(entry);
            UnpinnedItems.Remove(entry);
        }

        /// <summary>
        /// Appends at the end of the unpinned list rather than returning to its library position.
        /// </summary>
        private void Unpin(NamedValue<object> entry)
        {
            UnpinnedItems.Add(entry);
            PinnedItems.Remove(entry);
        }
    }
}
