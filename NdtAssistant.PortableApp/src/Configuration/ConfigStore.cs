/*
 * Stores one configuration object per type as JSON in the Xamarin.Forms application properties and
 * keeps it cached in memory. Get returns the cached object if there is one. Otherwise it
 * deserializes the stored JSON, and failing that it builds a new instance, calling
 * InitializeDefaults when the type implements ISetDefaults. Save replaces the cached object,
 * writes the JSON, persists it with SavePropertiesAsync and then raises ConfigurationChanged. The
 * lock guards only the cached field, and errors are logged and break into the debugger instead of
 * reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Diagnostics;
using Xamarin.Forms;

namespace BrariTia.NdtAssistant.PortableApp.Configuration
{
  public class ConfigStore<TConfig> : IConfigStore<TConfig> where TConfig : class, IConfigEntity, new()
  {
    private readonly IDictionary<string, object> _appProperties;
    private readonly Application _app;
    private readonly ILogger _logger;
    private TConfig _cachedConfig;
    private readonly object _lock = new object();

    public event EventHandler ConfigurationChanged;
    /// <summary>
    /// The full type name keys the properties entry, so each config type has one stored entry.
    /// Separate stores for the same type share that entry but keep separate caches.
    /// </summary>
    private readonly string _key = typeof(TConfig).FullName;

    public ConfigStore(Application app, ILogger logger)
    {
      _appProperties = app.Properties;
      _app = app;
      _logger = logger;
    }

    public TConfig Get()
    {
      lock (_lock)
      {
        if (_cachedConfig is not null)
          return _cachedConfig;

        if (_appProperties.ContainsKey(_key))
        {
          try
          {
            // A stored value that is not a string, or is not valid JSON, lands in the catch and
            // falls through to the defaults below.
            var content = (string)_appProperties[_key];
            _cachedConfig = (TConfig)JsonConvert.DeserializeObject<TConfig>(content).Clone();
            return _cachedConfig;
          }
          catch (Exception exception)
          {
            _logger.LogError($"[{GetType()}, {_key}] An error occured while reading configuration: {exception}");
            Debugger.Break();
          }
        }

        _logger.LogInformation($"[{GetType()}, {_key}] Using defaults.");

        // Defaults are only cached here; they reach the application properties only when Save is
        // called.
        _cachedConfig = new TConfig();

        if (_cachedConfig is ISetDefaults setDefaultInterface)
          setDefaultInterface.InitializeDefaults();

        return _cachedConfig;
      }
    }

    public async Task Save(TConfig configEntity)
    {
      try
      {
        lock (_lock)
        {
          _cachedConfig = configEntity;
        }

        var serializedContent = JsonConvert.SerializeObject(configEntity);

        if (_appProperties.ContainsKey(_key))
          _appProperties[_key] = serializedContent;
        else
          _appProperties.Add(_key, serializedContent);

        await _app.SavePropertiesAsync();

        // Listeners are notified only after the properties have been persisted; an exception
        // anywhere above skips the event.
        ConfigurationChanged?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception exception)
      {
        _logger.LogError($"[{GetType()}, {_key}] An error occured while writing configuration: {exception}");
        Debugger.Break();
      }
    }
  }
}
