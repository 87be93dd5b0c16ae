/*
 * Exposes translated UI text as named string properties over an injected
 * ITranslationStringProvider that does the real lookup. Each property turns its TranslationEnumKey
 * into a key string with TranslationKeys.FromEnumKey and reads that key through the provider's
 * indexer. The event, CurrentLanguage, the indexer and GetEnumMemberName pass straight through to
 * the provider. Nothing is cached here, so every read asks the provider again and gets text for
 * whatever language it currently holds. LocalizationBootstrapper registers this class as a single
 * instance, and the provider it receives there is the same TranslationManager that
 * MarkupTranslation is given, so code and markup read one shared source.
 */
using System;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;

namespace BrariTia.NdtAssistant.Localization
{
    /// <summary>
    /// Because it implements the interface it wraps, an AppStrings can be handed anywhere an
    /// ITranslationStringProvider is expected, and callers that know it as AppStrings also get the
    /// typed properties.
    /// </summary>
    public class AppStrings : ITranslationStringProvider
    {
        /// <summary>
        /// Every member forwards to this provider; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly ITranslationStringProvider _stringProvider;

        /// <summary>
        /// No null check is made, so a null provider is only noticed as a NullReferenceException on
        /// the first member used.
        /// </summary>
        public AppStrings(ITranslationStringProvider stringProvider)
        {
            _stringProvider = stringProvider;
        }

        /// <summary>
        /// These accessors attach handlers to the wrapped provider itself, so this object keeps no
        /// subscriber list. A handler added here is raised by the provider and must be removed with
        /// the same delegate to detach.
        /// </summary>
        public event LanguageChangedEvent LanguageChanged
        {
            add => _stringProvider.LanguageChanged += value;
            remove => _stringProvider.LanguageChanged -= value;
        }
        public ILanguageIdentifier CurrentLanguage => _stringProvider.CurrentLanguage;
        /// <summary>
        /// Takes any raw key string, including keys that have no TranslationEnumKey member; what an
        /// unknown key yields is up to the provider.
        /// </summary>
        public string this[string key] => _stringProvider[key];
        public string GetEnumMemberName<TEnum>(TEnum enumMember) where TEnum : Enum
        {
            return _stringProvider.GetEnumMemberName(enumMember);
        }
        /// <summary>
        /// Every named property follows this pattern. AppName is enum value 0, FromEnumKey returns
        /// entry 0, the string "AppName", and the provider's indexer is asked for that key in the
        /// current language.
        /// </summary>
        public string AppName => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.AppName)];
        public string MainMenuCommonConversions => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.MainMenuCommonConversions)];
        public string MainMenuXrayCalculations => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.MainMenuXrayCalculations)];
        public string MainMenuGeometricCalculations => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.MainMenuGeometricCalculations)];
        public string MainMenuImageQualityControl => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.MainMenuImageQualityControl)];
        
        public string CommonConversionsAngle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CommonConversionsAngle)];
        public string CommonConversionsData => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CommonConversionsData)];
        public string CommonConversionsDistance => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CommonConversionsDistance)];
        public string CommonConversionsTime => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CommonConversionsTime)];
        public string CommonConversionsWeight => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CommonConversionsWeight)];

        public string GeometryGeometricUnsharpness => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.GeometryGeometricUnsharpness)];
        public string GeometryImageUnsharpness => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.GeometryImageUnsharpness)];
        /// <summary>
        /// Unlike its neighbours this one has no Geometry prefix, yet it still maps through value
        /// 17 to the key "GeometricMagnification"; each property here is named after the enum
        /// member it reads.
        /// </summary>
        public string GeometricMagnification => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.GeometricMagnification)];

        public string XrayDoseRate => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.XrayDoseRate)];
        public string XrayPenetration => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.XrayPenetration)];
        public string DoseRateDistanceToSource => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.DoseRateDistanceToSource)];
        public string DoseRateDoseRateLimit => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.DoseRateDoseRateLimit)];

        public string WallThicknessMm => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.WallThicknessMm)];
        public string DialogAcknowledge => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.DialogAcknowledge)];

        public string GeometryOptimalMagnification => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.GeometryOptimalMagnification)];

        public string GeometryQuickCalculator => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.GeometryQuickCalculator)];

        public string ImageQualityIndicatorConverter => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.ImageQualityIndicatorConverter)];
        
        /// <summary>
        /// Only part of the enum has a property here. Keys such as IqiType38, IqiType or IqiClass
        /// have none and are reached through the indexer with FromEnumKey or through
        /// MarkupAppString instead.
        /// </summary>
        public string IqiDuplexNo => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiDuplexNo)];

        public string IqiSetTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiSetTitle)];

        public string IqiSet => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiSet)];

        public string IqiWireNo => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiWireNo)];
        public string IqiHoleNo => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiHoleNo)];

        public string IqiDiameterMm => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiDiameterMm)];
        
        /// <summary>
        /// These three read enum values 58, 59 and 60, which are consecutive, so their array
        /// entries in TranslationKeys sit side by side.
        /// </summary>
        public string IqiIso192321Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiIso192321Title)];
        public string IqiIso192322Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiIso192322Title)];
        public string IqiIso192325Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiIso192325Title)];

        public string IqiAstmE747Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiAstmE747Title)];

        public string IqiAstmE1742Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiAstmE1742Title)];

        public string IqiUnsharpnessMm => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiUnsharpnessMm)];

        public string IqiEstimator => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiEstimator)];

        public string WeldThicknessMm => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.WeldThicknessMm)];

        public string WikiPageTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.WikiPageTitle)];

        public string CtProjectionCalculationTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CtProjectionCalculationTitle)];

        public string CustomDetector => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.CustomDetector)];
        /// <summary>
        /// MainMenuComputedTomography is enum value 80, next to CustomDetector (79), and not with
        /// the other main menu entries, which sit at values 1 to 4.
        /// </summary>
        public string MainMenuComputedTomography => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.MainMenuComputedTomography)];

        /// <summary>
        /// The seven Iqi category titles from IqiNormGlossary to IqiWelding read consecutive enum
        /// values 81 to 87.
        /// </summary>
        public string IqiNormGlossary => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiNormGlossary)];
        public string IqiAerospace => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiAerospace)];
        public string IqiCasting => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiCasting)];
        public string IqiComputedRadiography => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiComputedRadiography)];
        public string IqiComputedTomography => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiComputedTomography)];
        public string IqiDigitalRadiography => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiDigitalRadiography)];
        public string IqiWelding => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiWelding)];

        public string AllToolsTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.AllToolsTitle)];
        public string PinnedTools => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.PinnedTools)];

        /// <summary>
        /// NewsLoading and the two offline strings map to values 101 to 103; the neighbouring key
        /// NewsReadMore (100) has no property.
        /// </summary>
        public string NewsLoading => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.NewsLoading)];
        public string NewsOfflineTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.NewsOfflineTitle)];
        public string NewsOfflineBody => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.NewsOfflineBody)];

        public string AboutTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.AboutTitle)];

        /// <summary>
        /// Vendor strings other than this title, such as VendorName, VendorStreet, VendorCity and
        /// VendorCountry, have no property and must be read by key.
        /// </summary>
        public string AboutVendorTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.AboutVendorTitle)];
        public string IqiThicknessTooHigh => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiThicknessTooHigh)];

        public string ImageViewerTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.ImageViewerTitle)];

        public string FileBrowserTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.FileBrowserTitle)];

        /// <summary>
        /// The two toast texts are looked up on each access, so a toast built after a language
        /// change asks the provider for text in the new language without any event handling here.
        /// </summary>
        public string WindowingModeToast => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.WindowingModeToast)];
        public string PanningModeToast => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.PanningModeToast)];

        public string UnsupportedImageTitle => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.UnsupportedImageTitle)];
        public string UnsupportedImageMessage => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.UnsupportedImageMessage)];
        /// <summary>
        /// This is the highest enum value with a property, 124. Keys 125 to 130, from
        /// OptimalMagnificationDefinition to UnpinnedTools, can only be reached by key string or
        /// markup.
        /// </summary>
        public string IqiAstmE1025Title => _stringProvider[TranslationKeys.FromEnumKey(TranslationEnumKey.IqiAstmE1025Title)];
    }
}
