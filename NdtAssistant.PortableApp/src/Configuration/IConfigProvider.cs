/*
 * Gives read-only access to a configuration entity and notifies listeners when it changes.
 */
using System;

namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
    public interface IConfigProvider<out TConfig> where TConfig : IConfigEntity
    {
        TConfig Get();

        event EventHandler ConfigurationChanged;
    }
}
