/*
 * Extends the read-only provider with an asynchronous Save for the entity.
 */
using System.Threading.Tasks;

namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
    public interface IConfigStore<TConfig> : IConfigProvider<TConfig> where TConfig : IConfigEntity
    {
        Task Save(TConfig configEntity);
    }
}
