using System;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.UnitConversion.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayCalculations.UseCase.Contracts;
using BrariTia.NdtAssistant.XrayStandards.Domain.Contracts;
using Xunit;

namespace NdtAssistant.Tests.Calculations
{
    public class ConversionAndXrayTests
    {
        private class Conversion<TUnit> : IGeneralConversionInput<TUnit>, IGeneralConversionOutput<TUnit> where TUnit : Enum
        {
            private readonly double _value;
            private readonly TUnit _from, _to;
            public double Result;

            public Conversion(double value, TUnit from, TUnit to) => (_value, _from, _to) = (value, from, to);
            public double GetSourceValue() => _value;
            public TUnit GetSourceUnit() => _from;
            public TUnit GetTargetUnit() => _to;
            public void SetResult(double value, TUnit unit) => Result = value;
        }

        private static double Convert<TUnit>(double value, TUnit from, TUnit to) where TUnit : Enum
        {
            var conversion = new Conversion<TUnit>(value, from, to);
            Calc.Resolve<IUnitConversionUseCase<TUnit>>().Execute(conversion, conversion);
            return conversion.Result;
        }

        [Fact]
        public void EveryConverterConvertsInItsQuantity()
        {
            Assert.Equal(90, Convert(0.5, AngleUnit.Pi, AngleUnit.Degree), 9);
            Assert.Equal(2.5, Convert(2500, DataUnit.MegaByte, DataUnit.GigaByte), 9);
            Assert.Equal(25.4, Convert(1, DistanceUnit.Inch, DistanceUnit.MilliMeter), 9);
            Assert.Equal(90, Convert(1.5, TimeUnit.Hour, TimeUnit.Minute), 9);
            Assert.Equal(2000, Convert(2, WeightUnit.KiloGram, WeightUnit.Gram), 9);
        }

        [Fact]
        public void DoseRateFallsWithTheSquareOfTheDistance()
        {
            // 40 at 2 m moved to 4 m: 40 * 2² / 4² = 10.
            var port = new Port
            {
                ReferenceDoseRate = new DoseRateValue(40, DoseRateUnit.NanoSievertPerHour),
                ReferenceDistance = new DistanceValue(2, DistanceUnit.Meter),
                NewDistance = new DistanceValue(4, DistanceUnit.Meter)
            };
            Calc.Resolve<IEstimateDoseRateWithDistanceFromSourceUseCase>().Execute(port, port);
            Assert.Equal(10, port.EstimatedDoseRate!.GetValueAs(DoseRateUnit.NanoSievertPerHour), 9);
        }

        [Fact]
        public void MinimumDistanceIsWhereTheDoseRateReachesTheLimit()
        {
            // 100 at 1 m with limit 25: sqrt(1² * 100 / 25) = 2 m.
            var port = new Port
            {
                ReferenceDoseRate = new DoseRateValue(100, DoseRateUnit.NanoSievertPerHour),
                ReferenceDistance = new DistanceValue(1, DistanceUnit.Meter),
                DoseRateLimit = new DoseRateValue(25, DoseRateUnit.NanoSievertPerHour)
            };
            Calc.Resolve<IEstimateMinimumDistanceForDoseRateLimitUseCase>().Execute(port, port);
            Assert.Equal(2, port.MinimumDistance!.GetValueAs(DistanceUnit.Meter), 9);
        }

        [Theory]
        [InlineData(Material.Aluminium, 60, 110, false)] // 55 < 60 <= 70 mm row
        [InlineData(Material.Iron, 4, 110, false)] // 3.5 < 4 <= 5 mm row
        [InlineData(Material.Iron, 100, 450, true)] // past the 85 mm end: top voltage, out of spec
        public void TubeVoltageFollowsEn130683(Material material, double mm, double kv, bool outOfSpec)
        {
            var port = new Port { XrayMaterial = material, Thickness = Calc.Mm(mm) };
            Calc.Resolve<IEstimateTubeVoltageUseCase>().Execute(port, port);
            Assert.Equal(kv, port.TubeVoltage!.GetValueAs(VoltageUnit.KiloVolts), 9);
            Assert.Equal(outOfSpec, port.OutOfSpecification);
            Assert.Null(port.InvalidValueMessage);
        }

        [Theory]
        [InlineData(Material.Iron, -1)]
        [InlineData((Material)2, 10)]
        public void TubeVoltageReportsNegativeThicknessAndUnknownMaterial(Material material, double mm)
        {
            var port = new Port { XrayMaterial = material, Thickness = Calc.Mm(mm) };
            Calc.Resolve<IEstimateTubeVoltageUseCase>().Execute(port, port);
            Assert.NotNull(port.InvalidValueMessage);
            Assert.Null(port.TubeVoltage);
        }
    }
}
