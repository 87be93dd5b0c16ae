/*
 * Registers a FontIconMenuItem under an arbitrary identifier object.
 */
namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  public interface IMenuItemRegistry
  {
    void Add(object identifier, FontIconMenuItem menuItem);
  }
}
