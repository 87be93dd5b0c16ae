/*
 * Builds, once per process, an Autofac container of the image quality and X-ray calculation
 * modules, so tests can resolve use cases directly rather than through pages. Its logger discards
 * everything, and its strings answer each key with the key itself, which is why tests compare
 * outputs with keys such as IqiWireNo. Port is both the input and the output a use case receives:
 * a test fills its fields, passes the same object twice to Execute, then reads what the use case
 * called back.
 */
using System;
using System.Collections.Generic;
using Autofac;
using BrariTia.NdtAssistant.Foundation.Localization.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Impl;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Impl;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl;
using BrariTia.NdtAssistant.Localization;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Impl;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace NdtAssistant.Tests.Calculations
{
    /// <summary>
    /// The calculation modules whose branches no page reaches, as 026's Bootstrapper registers them,
    /// with a logger and strings that answer with their key.
    /// </summary>
    internal static class Calc
    {
        /// <summary>
        /// Lazy builds the container on the first Resolve. Its default mode makes concurrent first
        /// calls build it only once.
        /// </summary>
        private static readonly Lazy<IContainer> Container = new Lazy<IContainer>(() =>
        {
            var builder = new ContainerBuilder();
            builder.RegisterModule<ImageQualityDomainBootstrapper>();
            builder.RegisterModule<ImageQualityStandardsDomainBootstrapper>();
            builder.RegisterModule<ImageQualityUseCaseBootstrapper>();
            builder.RegisterModule<XrayCalculationsUseCaseBootstrapper>();
            builder.RegisterModule<XrayStandardsDomainBootstrapper>();
            builder.RegisterInstance<ILogger>(NullLogger.Instance);
            builder.RegisterInstance(new AppStrings(new KeyStrings()));
            return builder.Build();
        });

        public static T Resolve<T>() where T : notnull => Container.Value.Resolve<T>();

        public static DistanceValue Mm(double value) => new DistanceValue(value, DistanceUnit.MilliMeter);

        private class KeyStrings : ITranslationStringProvider
        {
            /// <summary>
            /// Anything that reads the current language throws NotSupportedException here.
            /// </summary>
            public ILanguageIdentifier CurrentLanguage => throw new NotSupportedException();
            public string this[string key] => key;
            /// <summary>
            /// Enum names come back as ToString gives them, so Material.Iron gives "Iron".
            /// </summary>
            public string GetEnumMemberName<TEnum>(TEnum enumMember) where TEnum : Enum => enumMember.ToString();
            /// <summary>
            /// Subscribing stores nothing, so no handler is ever called.
            /// </summary>
            public event LanguageChangedEvent LanguageChanged { add { } remove { } }
        }
    }

    /// <summary>
    /// Input and output of the use cases tested here: inputs are set before Execute, outputs are
    /// read after it.
    /// </summary>
    internal class Port :
        IEstimateTubeVoltageInput, IEstimateTubeVoltageOutput,
        IEstimateIqiInput, IEstimateIqiIso108937Input, IEstimateIqiIso176362Input, IEstimateIqiOutput
    {
        // inputs
        public DistanceValue Thickness = Calc.Mm(0);
        /// <summary>
        /// Read back through the Material property below. Left unset, it holds the enum's zero
        /// value.
        /// </summary>
        public Material XrayMaterial;
        public IqiClass IqiClass;
        public WallType WallType;
        public Side Side = Side.SourceSide;

        // outputs
        public IQuantityValue<VoltageUnit>? TubeVoltage;
        public string? InvalidValueMessage;
        public readonly List<(string Name, string No)> Iqis = new List<(string, string)>();

        public Material Material => XrayMaterial;
        public DistanceValue WallThickness => Thickness;
        /// <summary>
        /// One thickness answers both the wall thickness and the weld thickness, whichever the use
        /// case asks for.
        /// </summary>
        public IQuantityValue<DistanceUnit> GetWeldThickness() => Thickness;
        public IqiClass GetIqiClass() => IqiClass;
        public WallType GetWallType() => WallType;
        public Side GetSide() => Side;

        public void SetTubeVoltage(IQuantityValue<VoltageUnit> value) => TubeVoltage = value;
        /// <summary>
        /// The out-of-specification flag is dropped, so these tests cannot see it.
        /// </summary>
        public void SetOutOfSpecification(bool value) { }
        /// <summary>
        /// A later message replaces an earlier one.
        /// </summary>
        public void NotifyInvalidValue(string message) => InvalidValueMessage = message;
        /// <summary>
        /// Elements are kept in the order the use case reports them, and the tests compare them as
        /// an ordered sequence.
        /// </summary>
        public void AddIqiElement(string elementName, string elementNo) => Iqis.Add((elementName, elementNo));
    }
}
