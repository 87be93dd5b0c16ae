/*
 * Base menu entry: a display text and the command run when the entry is selected.
 */
using System.Windows.Input;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class MenuItem
	{
		public ICommand Command { get; }
		public string Text { get; }

		public MenuItem(string text, ICommand command)
		{
			Text = text;
			Command = command;
		}
	}
}
