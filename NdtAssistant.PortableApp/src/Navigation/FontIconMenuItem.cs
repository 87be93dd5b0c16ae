/*
 * A menu entry that also carries an icon string, either a font icon name or an image resource URI.
 */
using System.Windows.Input;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
	public class FontIconMenuItem : MenuItem
	{
		public string Icon { get; }

		public FontIconMenuItem(string text, string fontIconName, ICommand command) : base(text, command)
		{
			Icon = fontIconName;
		}
	}
}
