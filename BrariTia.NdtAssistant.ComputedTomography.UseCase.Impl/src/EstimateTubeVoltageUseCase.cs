/*
 * Looks up tube voltage, filter and scintillator for a material and thickness through a CT
 * standard selector, then writes them to the output together with an out-of-specification flag.
 * Input is read before the lookup. When the selector rejects the values with
 * ArgumentOutOfRangeException, the maximum voltage carried in the exception's Data is reported
 * instead, and the result is flagged out of specification.
 */
using System;
using BrariTia.NdtAssistant.ComputedTomography.Domain.Contracts;
using BrariTia.NdtAssistant.ComputedTomography.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;

namespace BrariTia.NdtAssistant.ComputedTomography.UseCase.Impl;

public class EstimateTubeVoltageUseCase : IEstimateTubeVoltageUseCase
{
    private readonly ICtStandardSelector _standardSelector;

    // ctor
    public EstimateTubeVoltageUseCase(ICtStandardSelector standardSelector)
    {
        _standardSelector = standardSelector;
    }

    // use case
    public void Execute(IEstimateTubeVoltageInput input, IEstimateTubeVoltageOutput output)
    {
        // save persistency query
        var material = input.GetMaterial();
        var materialThickness = input.GetMaterialThickness();

        // Only ArgumentOutOfRangeException is handled here, and any other exception from the
        // selector reaches the caller with no output written.
        try
        {
            var thicknessToCtValues = _standardSelector.Get(material, materialThickness);

            // write output
            output.SetTubeVoltage(thicknessToCtValues.TubeVoltage);
            output.SetFilter(thicknessToCtValues.Filter);
            output.SetScintillator(thicknessToCtValues.Scintillator);
            output.SetOutOfSpecification(false);
        }
        catch (ArgumentOutOfRangeException ae)
        {
            // on ArgumentOutOfRangeException get MaximumVoltage from exception data and set Out of Spec
            output.SetTubeVoltage((IQuantityValue<VoltageUnit>)ae.Data["MaximumVoltage"]);
            output.SetFilter(string.Empty);
            output.SetScintillator(string.Empty);
            output.SetOutOfSpecification(true);
        }
    }
}
