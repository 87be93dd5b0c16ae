/*
 * Dictionary-backed registry that maps each page identifier to the menu entry created for it.
 */
using System.Collections.Generic;

using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class MenuItemLibrary : IMenuItemRegistry
	{
		private readonly Dictionary<object, FontIconMenuItem> _pageIdsToMenuItems;

		public MenuItemLibrary()
		{
			_pageIdsToMenuItems = new Dictionary<object, FontIconMenuItem>();
		}

		public bool Exists(object identifier)
		{
			return _pageIdsToMenuItems.ContainsKey(identifier);
		}

		public FontIconMenuItem Get(object identifier)
		{
			// Checks that the identifier is known before indexing, so an unknown id reports which
			// id was missing.
			Verify.Assert(Exists(identifier),
				$"No page known with id {identifier}");

			return _pageIdsToMenuItems[identifier];
		}

		public IEnumerable<object> GetAllIds()
		{
			return _pageIdsToMenuItems.Keys;
		}

		/// <summary>
		/// Explicit interface implementation, so adding is only possible through IMenuItemRegistry.
		/// Dictionary.Add throws if the identifier is already registered.
		/// </summary>
		void IMenuItemRegistry.Add(object identifier, FontIconMenuItem menuItem)
		{
			_pageIdsToMenuItems.Add(identifier, menuItem);
		}
	}
}
