/*
 * Accepts pages, and async actions called intends, each stored under a key for later navigation.
 */
using System;
using System.Threading.Tasks;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;

namespace BrariTia.NdtAssistant.PortableApp.Navigation
{
  public interface IPageRegistry
  {
    void RegisterPage(IPage page);

    void RegisterIntend(object key, Func<Task> action);
  }
}
