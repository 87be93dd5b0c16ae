/*
 * Contracts for estimating required image quality indicators from a weld thickness. The plain
 * input has only the thickness. The ISO 10893-7 input adds an IQI class, and the ISO 17636-2 input
 * adds wall type and side as well. All three overloads report through one output, which takes
 * elements through AddIqiElement as a string name and a string number.
 */
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;

namespace BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts
{
    /// <summary>
    /// Estimates the image quality indicators a weld needs; the input type chooses the standard:
    /// API 5L, ISO 10893-7 or ISO 17636-2.
    /// </summary>
    public interface IEstimateIqilUseCase
    {
        void Execute(IEstimateIqiInput input, IEstimateIqiOutput output);

        void Execute(IEstimateIqiIso108937Input input, IEstimateIqiOutput output);

        void Execute(IEstimateIqiIso176362Input input, IEstimateIqiOutput output);
    }

    public interface IEstimateIqiInput
    {
        IQuantityValue<DistanceUnit> GetWeldThickness();
    }

    public interface IEstimateIqiIso108937Input
    {
        IQuantityValue<DistanceUnit> GetWeldThickness();

        IqiClass GetIqiClass();
    }

    public interface IEstimateIqiIso176362Input
    {
        IQuantityValue<DistanceUnit> GetWeldThickness();

        IqiClass GetIqiClass();

        WallType GetWallType();

        Side GetSide();
    }

    public interface IEstimateIqiOutput
    {
        void AddIqiElement(string elementName, string elementNo);
    }
}
