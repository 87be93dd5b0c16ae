/*
 * Solves the inverse-square law for the distance at which a reference dose rate drops to a given
 * limit. It works in metres and nanosieverts per hour and returns the distance in metres.
 */
using System;
using BrariTia.NdtAssistant.Foundation;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;

namespace BrariTia.NdtAssistant.XrayCalculations.UseCase.Impl
{
      public class EstimateMinimumDistanceForDoseRateLimitUseCase :
             IEstimateMinimumDistanceForDoseRateLimitUseCase
      {
           public void Execute(
                IEstimateDistanceInput input,
                IEstimateDistanceOutput output)
           {
               double rDoseRateInNSvPerHour = input.GetReferenceDoseRate().GetValueAs(DoseRateUnit.NanoSievertPerHour);

               double rDistanceInM = input.GetReferenceDistance().GetValueAs(DistanceUnit.Meter);

               double limitDoseRateNSvPerHour = input.GetDoseRateLimit().GetValueAs(DoseRateUnit.NanoSievertPerHour);

               // The distance is d × sqrt(rate / limit): 900 nSv/h at 1 m with a 100 nSv/h limit
               // gives sqrt(1 × 900 / 100) = 3 m.
               double minDistanceInM = Math.Sqrt(MathUtils.Square(rDistanceInM) * rDoseRateInNSvPerHour / 
                    limitDoseRateNSvPerHour);

               output.SetMinimumDistance(new DistanceValue(minDistanceInM, DistanceUnit.Meter));
          }

    }
}
