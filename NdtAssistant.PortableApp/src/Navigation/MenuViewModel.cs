/*
 * Title and observable item list for one menu level, so the list shows items added after binding.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class MenuViewModel : NotificationObject
	{
		public ObservableCollection<MenuItem> MenuItems { get; } = new ObservableCollection<MenuItem>();

		public MenuViewModel(string title)
		{
			Title = title;
		}

		public string Title { get; }

		/// <summary>
		/// Appends items in the order given and leaves existing items in place.
		/// </summary>
		public void AddItems(IEnumerable<MenuItem> menuItems)
		{
			foreach (var item in menuItems)
				MenuItems.Add(item);
		}
	}
}
