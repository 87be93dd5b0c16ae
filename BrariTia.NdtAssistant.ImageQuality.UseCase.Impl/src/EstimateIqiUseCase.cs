/*
 * Produces the recommended image quality indicators for a weld thickness under one of three
 * standards, and the caller's input type picks the Execute overload. Each overload reads its
 * parameters from the input and passes a lookup lambda to GetIqisOrPrintError. On success it
 * writes labelled rows to the output using localized captions from AppStrings. If the lookup
 * throws ArgumentOutOfRangeException, a single thickness-too-high row is written instead and no
 * indicator rows follow.
 */
using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.Localization;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Impl
{
    public class EstimateIqiUseCase : IEstimateIqilUseCase
    {
        private readonly IApi5LEstimator _api5LEstimator;
        private readonly IIso108937Estimator _iso108937Estimator;
        private readonly IIso176362Estimator _iso176362Estimator;
        private readonly AppStrings _strings;

        public EstimateIqiUseCase(IApi5LEstimator estimator, AppStrings strings, IIso108937Estimator iso108937Estimator, IIso176362Estimator iso176362Estimator)
        {
            _api5LEstimator = estimator;
            _strings = strings;
            _iso108937Estimator = iso108937Estimator;
            _iso176362Estimator = iso176362Estimator;
        }

        public void Execute(IEstimateIqiInput input, IEstimateIqiOutput output)
        {
            var t = input.GetWeldThickness();
            // The API 5L result is written as two rows, one per wire notation: the ASTM E747 row
            // shows the bare SingleWireA value, and the ISO 19232-1 row prefixes SingleWireW with
            // W.
            if(GetIqisOrPrintError(() =>
                _api5LEstimator.GetIqisForZ(t), output, out Api5LIqis iqis))
            {
                output.AddIqiElement(_strings.IqiWireNo + " (ASTM E747)", $"{iqis.SingleWireA}");
                output.AddIqiElement(_strings.IqiWireNo + " (ISO 19232-1)", $"W{iqis.SingleWireW}");
            }
        }

        public void Execute(IEstimateIqiIso108937Input input, IEstimateIqiOutput output)
        {
            var t = input.GetWeldThickness();
            var iqiClass = input.GetIqiClass();
            if (GetIqisOrPrintError(() =>
                _iso108937Estimator.GetIqisForT(t, iqiClass), output, out Iso108937Iqis iqis))
            {
                output.AddIqiElement(_strings.IqiWireNo, iqis.SingleWire);
                output.AddIqiElement(_strings.IqiHoleNo, iqis.HoleNo);
                output.AddIqiElement(_strings.IqiDuplexNo, iqis.DuplexWire);
            }
        }

        public void Execute(IEstimateIqiIso176362Input input, IEstimateIqiOutput output)
        {
            var t = input.GetWeldThickness();
            var iqiClass = input.GetIqiClass();
            var wallType = input.GetWallType();
            var side = input.GetSide();
            // Unlike the overload above, this lookup also passes wall type and side to the
            // estimator.
            if (GetIqisOrPrintError(() =>
                _iso176362Estimator.GetIqisForT(t, iqiClass, wallType, side), output, out Iso176362Iqis iqis))
            {
                output.AddIqiElement(_strings.IqiWireNo, iqis.SingleWire);
                output.AddIqiElement(_strings.IqiHoleNo, iqis.HoleNo);
                output.AddIqiElement(_strings.IqiDuplexNo, iqis.DuplexWire);
            }
        }

        /// <summary>
        /// Runs the lookup once and reports whether it produced a result. Only
        /// ArgumentOutOfRangeException is caught; any other exception propagates out of Execute. On
        /// failure the row uses IqiThicknessTooHigh as its label with an empty value, and iqis is
        /// set to null, which the class constraint on T permits. Callers read iqis only when true
        /// comes back.
        /// </summary>
        private bool GetIqisOrPrintError<T>(Func<T> iqiLookupFunc, IEstimateIqiOutput output, out T iqis) where T:class
        {
            bool success;
            try
            {
                iqis = iqiLookupFunc();
                success = true;
            }
            catch (ArgumentOutOfRangeException)
            {
                output.AddIqiElement(_strings.IqiThicknessTooHigh, string.Empty);
                success = false;
                iqis = null;
            }

            return success;
        }
    }
}
