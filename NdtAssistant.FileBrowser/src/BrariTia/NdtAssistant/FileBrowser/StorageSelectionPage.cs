/*
 * Page that hosts StorageSelectionView through the generic lifetime-aware base, passing key, title
 * and lifetime factory on unchanged.
 */
using BrariTia.Foundation.DependencyInjection;
using BrariTia.NdtAssistant.Foundation.UserInterface.Navigation;

namespace BrariTia.NdtAssistant.FileBrowser
{
    public class StorageSelectionPage : LifetimeAwarePage<StorageSelectionView>
    {
        public StorageSelectionPage(
            object key,
            string title,
            LifetimeFactory lifetimeFactory
        ) : base(key, title, lifetimeFactory)
        {
        }
    }
}
