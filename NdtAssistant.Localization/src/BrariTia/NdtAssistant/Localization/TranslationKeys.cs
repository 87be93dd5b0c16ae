/*
 * Defines the numbered set of translation keys and turns each one into the key string used to look
 * up text. TranslationEnumKey gives every member an explicit int value from 0 to 130 with no gaps.
 * TranslationKeys.FromEnumKey uses that value directly as an index into a parallel string array,
 * so the enum and the array must grow in step. AppStrings and MarkupAppString both go through
 * FromEnumKey, so a misaligned entry makes every caller of that key read the wrong text.
 */
namespace BrariTia.NdtAssistant.Localization
{
    /// <summary>
    /// Each member's explicit value is its index into the key array. A new key belongs at 131 with
    /// a new last array entry. Renumbering an existing member would make it read whichever string
    /// sits at its new position.
    /// </summary>
    public enum TranslationEnumKey
    {
        /// <summary>
        /// As value 0, AppName is also default(TranslationEnumKey), so an unassigned field or
        /// property of this type resolves to the app name key and does not fail.
        /// </summary>
        AppName = 0,
        MainMenuCommonConversions = 1,
        MainMenuXrayCalculations = 2,
        MainMenuGeometricCalculations = 3,
        MainMenuImageQualityControl = 4,

        CommonConversionsAngle = 5,
        CommonConversionsData = 6,
        CommonConversionsDistance = 7,
        CommonConversionsTime = 8,
        CommonConversionsWeight = 9,
        
        GeometryGeometricUnsharpness = 10,
        GeometryImageUnsharpness = 11,

        /// <summary>
        /// Unit, Value, From and To have no named property in AppStrings; they are used by key
        /// through the provider's indexer or by MarkupAppString.
        /// </summary>
        Unit = 12,
        Value = 13,
        From = 14,
        To = 15,

        /// <summary>
        /// FocalSpotUm (16) and GeometricUnsharpnessUm (18) likewise have no AppStrings property,
        /// while GeometricMagnification between them does.
        /// </summary>
        FocalSpotUm = 16,
        GeometricMagnification = 17,
        GeometricUnsharpnessUm = 18,

        XrayDoseRate = 19,
        XrayPenetration = 20,
        DoseRateDistanceToSource = 21,
        DoseRateDoseRateLimit = 22,
        DoseRateMeasuredRadiation = 23,
        DoseRateReferenceDistance = 24,
        DoseRateNewDistance = 25,
        DoseRateNewRadiation = 26,
        /// <summary>
        /// Material and LightMetal fall inside the run of values 19 to 30 with the dose rate and
        /// penetration keys; value order follows the enum listing, not topic.
        /// </summary>
        Material = 27,
        LightMetal = 28,
        WallThicknessMm = 29,
        PenetrationTubeVoltage = 30,

        SpatialResolutionDetectorUm = 31,
        ImageUnsharpnessUm = 32,

        Iron = 33,
        /// <summary>
        /// The Abrv suffix is part of the key text itself; FromEnumKey returns it unchanged, so
        /// value 34 gives "FocusObjectDistanceAbrv".
        /// </summary>
        FocusObjectDistanceAbrv = 34,
        FocusDetectorDistanceAbrv = 35,
        Magnification = 36,
        DialogAcknowledge = 37,
        GeometryOptimalMagnification = 38,
        PixelPitchUm = 39,
        DetectorUnsharpnessUmAbrv = 40,
        OptimalMagnificationAbrv = 41,
        GeometricUnsharpnessUmAbrv = 42,
        ImageUnsharpnessUmAbrv = 43,
        DetectorArray = 44,
        GeometryQuickCalculator = 45,
        ImageQualityIndicatorConverter = 46,
        IqiSpatialFrequencyLpMm = 47,
        IqiResolutionUm = 48,
        IqiDuplexNo = 49,
        /// <summary>
        /// IqiType38 is an ordinary key name; the digits are part of the string at index 50, not a
        /// parameter.
        /// </summary>
        IqiType38 = 50,
        IqiUiAbrv = 51,
        IqiType = 52,
        IqiSetTitle = 53,
        IqiSet = 54,
        IqiWireNo = 55,
        IqiHoleNo = 56,
        IqiDiameterMm = 57,
        /// <summary>
        /// Digits in these names are part of the key text. Value 58 returns "IqiIso192321Title"
        /// exactly, so the translation table must use the same spelling.
        /// </summary>
        IqiIso192321Title = 58,
        IqiIso192322Title = 59,
        IqiIso192325Title = 60,
        IqiAstmE747Title = 61,
        IqiAstmE1742Title = 62,
        IqiUnsharpnessMm = 63,
        MaterialThickness = 64,
        IqiEstimator = 65,
        IqiClass = 66,
        WeldThicknessMm = 67,
        IqiClassA = 68,
        IqiClassB = 69,
        IqiSingleWall = 70,
        IqiDoubleWall = 71,

        WikiPageTitle = 72,

        CtProjectionCalculationTitle = 73,
        /// <summary>
        /// Keys 74 to 78 have no AppStrings property; only the title (73) and CustomDetector (79)
        /// do.
        /// </summary>
        CtEffectiveVoxelSizeUm = 74,
        CtNumberOfProjections = 75,
        CtReconstructedDataSizeGb = 76,
        HorizontalPixelCount = 77,
        VerticalPixelCount = 78,
        CustomDetector = 79,
        MainMenuComputedTomography = 80,
        
        IqiNormGlossary = 81,
        IqiAerospace = 82,
        IqiCasting = 83,
        IqiComputedRadiography = 84,
        IqiComputedTomography = 85,
        IqiDigitalRadiography = 86,
        IqiWelding = 87,
        
        /// <summary>
        /// The material names from Titanium to XrayFilter, values 88 to 96, can only be reached by
        /// key, since AppStrings has no property for any of them.
        /// </summary>
        Titanium = 88,
        Lead = 89,
        Tungsten = 90,
        Nickel = 91,
        Zirconia = 92,
        Acrylic = 93,
        Water = 94,
        Scintillator = 95,
        XrayFilter = 96,

        AllToolsTitle = 97,

        PinnedTools = 98,
        /// <summary>
        /// Pinned (99) and NewsReadMore (100) sit between keys that have properties, but neither
        /// has a property of its own.
        /// </summary>
        Pinned = 99,
        NewsReadMore = 100,
        NewsLoading = 101,
        NewsOfflineTitle = 102,
        NewsOfflineBody = 103,

        IqiSourceSide = 104,
        IqiDetectorSide = 105,

        AboutTitle = 106,
        /// <summary>
        /// Values 107 to 115 mix vendor, penetration, dose rate and about texts. AppStrings exposes
        /// none of this run, and AboutVendorTitle at 116 is the next key it does expose.
        /// </summary>
        VendorName = 107,
        PenetrationStandardInfo = 108,
        DoseRateEstimatedDoseRate = 109,
        AboutOpenSource = 110,
        VendorStreet = 111,
        VendorCity = 112,
        VendorCountry = 113,
        PenetrationOutOfRange = 114,
        AboutVendorParagraph = 115,
        AboutVendorTitle = 116,
        IqiThicknessTooHigh = 117,
        ImageViewerTitle = 118,
        FileBrowserTitle = 119,
        WindowingModeToast = 120,
        PanningModeToast = 121,
        UnsupportedImageTitle = 122,
        UnsupportedImageMessage = 123,
        /// <summary>
        /// This is the last key that AppStrings exposes as a property.
        /// </summary>
        IqiAstmE1025Title = 124,

        /// <summary>
        /// Values 125 to 130 close the enum. The array's final entry, "UnpinnedTools", must stay at
        /// index 130 so that every value here has a string.
        /// </summary>
        OptimalMagnificationDefinition = 125,
        OptimalMagnificationGeometricDefinition = 126,
        CopyrightNotice = 127,
        MaximumTubeVoltage = 128,
        SelectDefinition = 129,
        UnpinnedTools = 130,
    }

    /// <summary>
    /// Keys are kept as literal strings. Renaming an enum member therefore does not change the key
    /// it looks up, and changing a key in the translation table needs only the array entry edited.
    /// </summary>
    public static class TranslationKeys
    {
        /// <summary>
        /// Order must match the enum values exactly: entry n is the name of the key whose value is
        /// n, for example entry 0 is "AppName" and entry 130 is
        /// "UnpinnedTools", 131 entries in all. Each string must also
        /// match the key column of the embedded translation table.
        /// </summary>
        private static string[] _enumValuesToStrings = new []
        {
            "AppName", // 0
            "MainMenuCommonConversions",
            "MainMenuXrayCalculations",
            "MainMenuGeometricCalculations",
            "MainMenuImageQualityControl",
            
            "CommonConversionsAngle",
            "CommonConversionsData",
            "CommonConversionsDistance",
            "CommonConversionsTime",
            "CommonConversionsWeight",
            
            "GeometryGeometricUnsharpness",
            "GeometryImageUnsharpness",

            "Unit",
            "Value",
            "From",
            "To",

            "FocalSpotUm",
            "GeometricMagnification",
            "GeometricUnsharpnessUm",

            "XrayDoseRate",
            "XrayPenetration",
            "DoseRateDistanceToSource",
            "DoseRateDoseRateLimit",
            "DoseRateMeasuredRadiation",
            "DoseRateReferenceDistance",
            "DoseRateNewDistance",
            "DoseRateNewRadiation",
            "Material",
            "LightMetal",
            "WallThicknessMm",
            "PenetrationTubeVoltage",

            "SpatialResolutionDetectorUm",
            "ImageUnsharpnessUm",

            "Iron",
            "FocusObjectDistanceAbrv",
            "FocusDetectorDistanceAbrv",
            "Magnification",
            "DialogAcknowledge",
            "GeometryOptimalMagnification",
            
            "PixelPitchUm",
            "DetectorUnsharpnessUmAbrv",
            "OptimalMagnificationAbrv",
            "GeometricUnsharpnessUmAbrv",
            "ImageUnsharpnessUmAbrv",
            
            "DetectorArray",
            "GeometryQuickCalculator",
            
            "ImageQualityIndicatorConverter",

            "IqiSpatialFrequencyLpMm",
            
            "IqiResolutionUm",
            
            "IqiDuplexNo",
            
            "IqiType38",
            
            "IqiUiAbrv",
            
            "IqiType",
            
            "IqiSetTitle",

            "IqiSet",
            
            "IqiWireNo",
            "IqiHoleNo",
            
            "IqiDiameterMm",
            
            "IqiIso192321Title",
            "IqiIso192322Title",
            "IqiIso192325Title",
            
            "IqiAstmE747Title",
            
            "IqiAstmE1742Title",
            
            "IqiUnsharpnessMm",
            "MaterialThickness",
            
            "IqiEstimator",
            "IqiClass",
            "WeldThicknessMm",
            "IqiClassA",
            "IqiClassB",
            "IqiSingleWall",
            "IqiDoubleWall",

            "WikiPageTitle",

            "CtProjectionCalculationTitle",
            "CtEffectiveVoxelSizeUm",
            "CtNumberOfProjections",
            "CtReconstructedDataSizeGb",
            "HorizontalPixelCount",
            "VerticalPixelCount",
            "CustomDetector",
            
            "MainMenuComputedTomography",
            
            "IqiNormGlossary",
            "IqiAerospace",
            "IqiCasting",
            "IqiComputedRadiography",
            "IqiComputedTomography",
            "IqiDigitalRadiography",
            "IqiWelding",
            
            "Titanium",
            "Lead",
            "Tungsten",
            "Nickel",
            "Zirconia",
            "Acrylic",
            "Water",
            "Scintillator",
            "XrayFilter",

            "AllToolsTitle",
            "PinnedTools",
            "Pinned",
            "NewsReadMore",
            "NewsLoading",
            "NewsOfflineTitle",
            "NewsOfflineBody",

            "IqiSourceSide",
            "IqiDetectorSide",
            
            "AboutTitle",
            "VendorName",
            "PenetrationStandardInfo",
            "DoseRateEstimatedDoseRate",
            "AboutOpenSource",
            "VendorStreet",
            "VendorCity",
            "VendorCountry",
            "PenetrationOutOfRange",
            "AboutVendorParagraph",
            "AboutVendorTitle",
            "IqiThicknessTooHigh",
            
            "ImageViewerTitle",
            
            "FileBrowserTitle",
            
            "WindowingModeToast",
            "PanningModeToast",
            
            "UnsupportedImageTitle",
            "UnsupportedImageMessage",
            
            "IqiAstmE1025Title",
            
            "OptimalMagnificationDefinition",
            "OptimalMagnificationGeometricDefinition",
            "CopyrightNotice",
            "MaximumTubeVoltage",
            "SelectDefinition",
            "UnpinnedTools",
        };
        
        /// <summary>
        /// A value outside 0 to 130, such as a cast integer, throws IndexOutOfRangeException rather
        /// than returning a fallback.
        /// </summary>
        public static string FromEnumKey(TranslationEnumKey enumKey)
        {
            // The cast takes the enum's int value as the index, so IqiWelding (87) reads entry 87,
            // "IqiWelding". The same stored string instance is returned on every call.
            return _enumValuesToStrings[(int) enumKey];
        }
    }
}
