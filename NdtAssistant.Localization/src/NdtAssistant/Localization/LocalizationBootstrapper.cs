/*
 * Wires localisation into an Autofac container and builds the one TranslationManager the app uses.
 * The factory takes the current culture name and asserts that the Strings.csv resource is embedded
 * in its own assembly. It then builds the manager over a CSV source that opens that resource
 * through a delegate. The finished manager is also handed to MarkupTranslation, so markup and
 * AppStrings read the same instance, and any failure is logged and rethrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.Localization;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.Localization.Xamarin;
using BrariTia.NdtAssistant.Localization;
using Microsoft.Extensions.Logging;

namespace NdtAssistant.Localization
{
    public class LocalizationBootstrapper : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<TranslationManagerFactory>().AsSelf();
            // AutoActivate with SingleInstance builds the manager when the container is built.
            // Resource or culture errors therefore surface then, and the markup provider is set
            // without waiting for a first resolve.
            builder.Register(c => c.Resolve<TranslationManagerFactory>().CreateInstance())
                .AsSelf().As<IChangeLanguage>().As<ITranslationStringProvider>().AutoActivate().SingleInstance();
            builder.RegisterType<AppStrings>().SingleInstance();
        }
    }
    
    public class TranslationManagerFactory
    {
        private readonly ILogger _logger;

        public TranslationManagerFactory(ILogger logger)
        {
            _logger = logger;
        }

        public TranslationManager CreateInstance()
        {
            try
            {
                return CreateInstanceInternal();
            }
            catch (Exception ex)
            {
                _logger.LogError($"{ex.GetType().Name}: {ex}");
                // The bare throw keeps the original stack trace after logging.
                throw;
            }
        }

        private TranslationManager CreateInstanceInternal()
        {
            var cultureName = CultureInfo.CurrentCulture.Name;
            _logger.LogInformation($"[{GetType().Name}] System culture is: {cultureName}.");
            if (string.IsNullOrEmpty(cultureName))
            {
                // An empty name, as the invariant culture has, falls back to en-US.
                cultureName = "en-US";
            }
            var languageIdentifier = new LanguageIdentifier(cultureName);
            var assembly = GetType().GetTypeInfo().Assembly;
            var resourceName = $"{assembly.GetName().Name}.Strings.csv";
            Verify.Assert(assembly.GetManifestResourceNames().Contains(resourceName),
                $"Translation file {resourceName} could not be resolved in the current assembly.");
            var translationManager = new TranslationManager(new CsvFileTranslationSource(() =>
            {
                _logger.LogInformation($"[{GetType().Name}] Reading translation file at {resourceName}.");
                // Each call of this delegate logs and opens a fresh stream over the embedded
                // resource.
                return new StreamReader(assembly.GetManifestResourceStream(resourceName));
            }), languageIdentifier);
            _logger.LogInformation($"[{GetType().Name}] Loaded language {translationManager.CurrentLanguage.LanguageTag}.");
            MarkupTranslation.SetStringProvider(translationManager);
            return translationManager;
        }
    }
}
