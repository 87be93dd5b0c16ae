using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Impl;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Impl;
using BrariTia.NdtAssistant.Devices.Domain.Contract;
using BrariTia.NdtAssistant.Entities;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.GeometricCalculations.Domain.Impl;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.GeometricCalculations.UseCase.Impl;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using BrariTia.NdtAssistant.ImageQuality.Domain.Impl;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Impl;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Impl;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl;
using BrariTia.NdtAssistant.XrayStandards.Domain.Impl;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using CT = BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using XR = BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;

namespace NdtAssistant.Tests.Calculations
{
    /// <summary>
    /// The calculation modules as 026's Bootstrapper registers them, with a logger, strings that
    /// answer with their key, and one stored detector preset.
    /// </summary>
    internal static class Calc
    {
        public static readonly Guid PresetId = Guid.NewGuid();

        private static readonly Lazy<IContainer> Container = new Lazy<IContainer>(() =>
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<ComputedTomographyDomainBootstrapper>();
            builder.RegisterModule<ComputedTomographyUseCaseBootstrapper>();
            builder.RegisterModule<GeometricCalculationsDomainBootstrapper>();
            builder.RegisterModule<GeometricCalculationsUseCaseBootstrapper>();
            builder.RegisterModule<ImageQualityDomainBootstrapper>();
            builder.RegisterModule<ImageQualityStandardsDomainBootstrapper>();
            builder.RegisterModule<ImageQualityUseCaseBootstrapper>();
            builder.RegisterModule<UnitConversionUseCaseBootstrapper>();
            builder.RegisterModule<XrayCalculationsUseCaseBootstrapper>();
            builder.RegisterModule<XrayStandardsDomainBootstrapper>();
            builder.RegisterInstance<ILogger>(NullLogger.Instance);
            builder.RegisterInstance(new AppStrings(new KeyStrings()));
            builder.RegisterInstance<IDetectorArrayProvider>(new Presets());
            return builder.Build();
        });

        public static T Resolve<T>() where T : notnull => Container.Value.Resolve<T>();

        public static DistanceValue Mm(double value) => new DistanceValue(value, DistanceUnit.MilliMeter);

        public static DistanceValue Um(double value) => new DistanceValue(value, DistanceUnit.MicroMeter);

        public static double Um(IQuantityValue<ImageResolutionUnit> value) => value.GetValueAs(ImageResolutionUnit.ResolutionInMicrometer);

        private class KeyStrings : ITranslationStringProvider
        {
            public ILanguageIdentifier CurrentLanguage => throw new NotSupportedException();
            public string this[string key] => key;
            public string GetEnumMemberName<TEnum>(TEnum enumMember) where TEnum : Enum => enumMember.ToString();
            public event LanguageChangedEvent LanguageChanged { add { } remove { } }
        }

        private class Presets : IDetectorArrayProvider
        {
            private readonly DBDetectorArray _preset = new DBDetectorArray
            {
                Id = PresetId, Name = "Preset", PixelPitchInMicroMeters = 100, HorizontalPixelCount = 1000, VerticalPixelCount = 1000
            };

            public Task<DBDetectorArray> GetDetectorArrayAsync(Guid id) => Task.FromResult(_preset);

            public Task<IReadOnlyList<DBDetectorArray>> GetDetectorArraysAsync() =>
                Task.FromResult<IReadOnlyList<DBDetectorArray>>(new[] { _preset });
        }
    }

    /// <summary>
    /// Input and output of every calculation use case: inputs are set before Execute, outputs are
    /// read after it.
    /// </summary>
    internal class Port :
        ICalculateGeometricUnsharpnessUseCaseInput, ICalculateGeometricUnsharpnessUseCaseOutput,
        ICalculateImageUnsharpnessInput, ICalculateImageUnsharpnessOutput,
        ICalculateMagnificationInput, ICalculateMagnificationOutput,
        ICalculateOptimalMagnificationInput, ICalculateOptimalMagnificationOutput,
        IQuickCalculateInput, IQuickCalculateOutput,
        CT.ICalculateProjectionInput, CT.ICalculateProjectionOutput,
        CT.IEstimateTubeVoltageInput, CT.IEstimateTubeVoltageOutput,
        XR.IEstimateDoseRateInput, XR.IEstimateDoseRateOutput,
        XR.IEstimateDistanceInput, XR.IEstimateDistanceOutput,
        XR.IEstimateTubeVoltageInput, XR.IEstimateTubeVoltageOutput,
        IConvertImageQualityIndicatorInput, IConvertImageQualityIndicatorOutput,
        IEstimateIqiInput, IEstimateIqiIso108937Input, IEstimateIqiIso176362Input, IEstimateIqiOutput
    {
        // inputs
        public DistanceValue FocalSpot = Calc.Um(0), PixelPitch = Calc.Um(0), Fod = Calc.Mm(0), Fdd = Calc.Mm(0), Thickness = Calc.Mm(0);
        public double Magnification;
        public IQuantityValue<ImageResolutionUnit> SpatialResolution = new ImageResolutionValue(0, ImageResolutionUnit.ResolutionInMicrometer);
        public OptimalMagnificationDefinition Definition;
        public int HorizontalPixels, VerticalPixels;
        public Guid DetectorId;
        public BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts.Material CtMaterial;
        public BrariTia.NdtAssistant.XrayStandards.Domain.Contracts.Material XrayMaterial;
        public DoseRateValue ReferenceDoseRate = new DoseRateValue(0, DoseRateUnit.NanoSievertPerHour), DoseRateLimit = new DoseRateValue(0, DoseRateUnit.NanoSievertPerHour);
        public DistanceValue ReferenceDistance = Calc.Mm(0), NewDistance = Calc.Mm(0);
        public IqiType SourceFormat;
        public DuplexNoValues.DuplexNo SourceDuplexNo;
        public IqiClass IqiClass;
        public WallType WallType;
        public Side Side = Side.SourceSide;

        // outputs
        public double? OutMagnification;
        public IQuantityValue<ImageResolutionUnit>? GeometricUnsharpness, ImageUnsharpness, DetectorUnsharpness, Resolution;
        public IQuantityValue<DistanceUnit>? FocusObjectDistance, VoxelSize, MinimumDistance;
        public int Projections;
        public IQuantityValue<DataUnit>? StorageSpace;
        public IQuantityValue<VoltageUnit>? TubeVoltage;
        public string? Scintillator, Filter, InvalidValueMessage;
        public bool? OutOfSpecification;
        public DoseRateValue? EstimatedDoseRate;
        public DuplexNoValues.DuplexNo? DuplexNo;
        public readonly List<(string Name, string No)> Iqis = new List<(string, string)>();

        public IQuantityValue<DistanceUnit> GetFocalSpot() => FocalSpot;
        public double GetGeometricMagnification() => Magnification;
        public IQuantityValue<ImageResolutionUnit> GetSpatialResolutionOfDetector() => SpatialResolution;
        public IQuantityValue<DistanceUnit> GetFocusObjectDistance() => Fod;
        public IQuantityValue<DistanceUnit> GetFocusDetectorDistance() => Fdd;
        public IQuantityValue<DistanceUnit> GetPixelPitch() => PixelPitch;
        public OptimalMagnificationDefinition GetDefinition() => Definition;
        public int GetHorizontalPixelCount() => HorizontalPixels;
        public int GetVerticalPixelCount() => VerticalPixels;
        public double GetMagnification() => Magnification;
        public Guid GetDetectorIdOrZero() => DetectorId;
        public BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts.Material GetMaterial() => CtMaterial;
        public IQuantityValue<DistanceUnit> GetMaterialThickness() => Thickness;
        public DoseRateValue GetReferenceDoseRate() => ReferenceDoseRate;
        public DistanceValue GetReferenceDistance() => ReferenceDistance;
        public DistanceValue GetNewDistance() => NewDistance;
        public DoseRateValue GetDoseRateLimit() => DoseRateLimit;
        public BrariTia.NdtAssistant.XrayStandards.Domain.Contracts.Material Material => XrayMaterial;
        public DistanceValue WallThickness => Thickness;
        public IqiType GetSourceFormat() => SourceFormat;
        public IQuantityValue<ImageResolutionUnit> GetSourceResolution() => SpatialResolution;
        public DuplexNoValues.DuplexNo GetSourceDuplexNo() => SourceDuplexNo;
        public IQuantityValue<DistanceUnit> GetWeldThickness() => Thickness;
        public IqiClass GetIqiClass() => IqiClass;
        public WallType GetWallType() => WallType;
        public Side GetSide() => Side;

        public void SetGeometricUnsharpness(IQuantityValue<ImageResolutionUnit> value) => GeometricUnsharpness = value;
        public void SetGeometricUnshaprpness(IQuantityValue<ImageResolutionUnit> value) => GeometricUnsharpness = value;
        public void SetImageUnsharpness(IQuantityValue<ImageResolutionUnit> value) => ImageUnsharpness = value;
        public void SetDetectorUnsharpness(IQuantityValue<ImageResolutionUnit> value) => DetectorUnsharpness = value;
        public void SetGeometricMagnification(double value) => OutMagnification = value;
        public void SetOptimalMagnification(double value) => OutMagnification = value;
        public void SetMagnification(double value) => OutMagnification = value;
        public void SetFocusObjectDistance(IQuantityValue<DistanceUnit> value) => FocusObjectDistance = value;
        public void SetEffectiveVoxelSize(IQuantityValue<DistanceUnit> value) => VoxelSize = value;
        public void SetNumberOfProjections(int value) => Projections = value;
        public void SetReconstructedDataStorageSpace(IQuantityValue<DataUnit> value) => StorageSpace = value;
        public void SetTubeVoltage(IQuantityValue<VoltageUnit> value) => TubeVoltage = value;
        public void SetScintillator(string value) => Scintillator = value;
        public void SetFilter(string value) => Filter = value;
        public void SetOutOfSpecification(bool value) => OutOfSpecification = value;
        public void NotifyInvalidValue(string message) => InvalidValueMessage = message;
        public void SetEstimatedDoseRate(DoseRateValue value) => EstimatedDoseRate = value;
        public void SetMinimumDistance(IQuantityValue<DistanceUnit> value) => MinimumDistance = value;
        public void SetTargetResolution(IQuantityValue<ImageResolutionUnit> value) => Resolution = value;
        public void SetTargetDuplexNo(DuplexNoValues.DuplexNo value) => DuplexNo = value;
        public void AddIqiElement(string elementName, string elementNo) => Iqis.Add((elementName, elementNo));
    }
}
