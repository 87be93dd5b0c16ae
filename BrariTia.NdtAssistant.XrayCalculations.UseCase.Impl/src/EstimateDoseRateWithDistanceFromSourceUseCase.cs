/*
 * Scales a reference dose rate to a new distance by the inverse-square law. All inputs are
 * converted to nanosieverts per hour and metres first, so the arithmetic needs no unit handling,
 * and the result goes to the output in nanosieverts per hour.
 */
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.Foundation;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl
{
      public class EstimateDoseRateWithDistanceFromSourceUseCase :
           IEstimateDoseRateWithDistanceFromSourceUseCase
      {
           public void Execute(
                IEstimateDoseRateInput input,
                IEstimateDoseRateOutput output)
           {
               double doseRateInNSvPerHour = input.GetReferenceDoseRate().GetValueAs(DoseRateUnit.NanoSievertPerHour);

               double distanceInM = input.GetReferenceDistance().GetValueAs(DistanceUnit.Meter);

               double newDistance = input.GetNewDistance().GetValueAs(DistanceUnit.Meter);

               // The rate scales by the ratio of squared distances: 400 nSv/h at 2 m moved to 4 m
               // gives 400 × 4 / 16 = 100 nSv/h.
               double estDoseRateInNSvPerHour = doseRateInNSvPerHour * (MathUtils.Square(distanceInM) /
                    MathUtils.Square(newDistance));

               output.SetEstimatedDoseRate(new DoseRateValue(estDoseRateInNSvPerHour, DoseRateUnit.NanoSievertPerHour));
          }
     }
}
