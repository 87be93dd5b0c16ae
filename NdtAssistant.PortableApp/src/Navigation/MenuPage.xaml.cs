/*
 * List page for one menu level. Selecting an item runs that item's command, then clears the
 * selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MenuPage : ContentPage
	{
		public MenuViewModel ViewModel { get; }

		public MenuPage(MenuViewModel viewModel)
        {
			// Assigned before InitializeComponent so it is already set when the XAML content is
			// built.
			ViewModel = viewModel;
            InitializeComponent();
        }

		private void InvokeItemCommand(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection below raises the event again with a null item; this check
			// ignores that call.
			if (!(e.SelectedItem is MenuItem item))
				return;
			
			// Clearing afterwards lets the same item be selected again.
			item.Command.Execute(null);
			((ListView)sender).SelectedItem = null;
		}
	}
}
