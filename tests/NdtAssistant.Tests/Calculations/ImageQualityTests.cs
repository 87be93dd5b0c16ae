using System.Collections.Generic;
using System.Linq;
using BrariTia.NdtAssistant.Foundation.QuantityValues;
using BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures;
using BrariTia.NdtAssistant.ImageQuality.UseCase.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Contracts;
using BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables;
using Xunit;
using static BrariTia.NdtAssistant.ImageQuality.Domain.Contracts.DataStructures.DuplexNoValues;

namespace NdtAssistant.Tests.Calculations
{
    public class ImageQualityTests
    {
        [Theory]
        [InlineData(100, DuplexNo.Duplex10D)]
        [InlineData(20, DuplexNo.D15plus)] // finer than the 32 µm of 15D
        public void ConverterGivesTheDuplexNoOfAResolution(double um, DuplexNo duplexNo)
        {
            var port = new Port { SourceFormat = IqiType.Resolution, SpatialResolution = new ImageResolutionValue(um, ImageResolutionUnit.ResolutionInMicrometer) };
            Calc.Resolve<IConvertImageQualityIndicatorUseCase>().Execute(port, port);
            Assert.Equal(duplexNo, port.DuplexNo);
            Assert.Equal(um, Calc.Um(port.Resolution!), 9);
        }

        [Fact]
        public void ConverterGivesTheResolutionOfADuplexNo()
        {
            var port = new Port { SourceFormat = IqiType.DuplexNo, SourceDuplexNo = DuplexNo.Duplex9D };
            Calc.Resolve<IConvertImageQualityIndicatorUseCase>().Execute(port, port);
            Assert.Equal(130, Calc.Um(port.Resolution!), 9);
        }

        private class SetPort :
            ILookupIqiAstmE747Input, ILookupIqiAstmE747Output, ILookupIqiIso192321Input, ILookupIqiIso192321Output,
            ILookupIso192322Input, ILookupIso192322Output, ILookupIso192325Output, ILookupIqiAstmE1742Input, ILookupIqiAstmE1742Output
        {
            public AstmE747SingleWire.AstmE747Set AstmSet;
            public Iso19232SingleWire.Iso19232Set WireSet;
            public Iso19232Hole.Iso19232Set HoleSet;
            public DistanceValue Thickness = Calc.Mm(0);
            public List<int> Numbers = new List<int>();
            public List<Iso19232WirePair> Pairs = new List<Iso19232WirePair>();
            public IQuantityValue<DistanceUnit>? Specified, T1, T2, T4;

            AstmE747SingleWire.AstmE747Set ILookupIqiAstmE747Input.GetSet() => AstmSet;
            Iso19232SingleWire.Iso19232Set ILookupIqiIso192321Input.GetSet() => WireSet;
            Iso19232Hole.Iso19232Set ILookupIso192322Input.GetSet() => HoleSet;
            public IQuantityValue<DistanceUnit> GetMaterialThickness() => Thickness;
            public void SetWiresInSet(IEnumerable<AstmE747SingleWire> wires) => Numbers = wires.Select(w => w.WireNo).ToList();
            public void SetWiresInSet(IEnumerable<Iso19232SingleWire> wires) => Numbers = wires.Select(w => w.WireNo).ToList();
            public void SetElementsInSet(IEnumerable<Iso19232Hole> holes) => Numbers = holes.Select(h => h.WireNo).ToList();
            public void SetElementsInSet(IEnumerable<Iso19232WirePair> wirePairs) => Pairs = wirePairs.ToList();
            public void SetAstm1742SpecifiedThickness(IQuantityValue<DistanceUnit> thickness) => Specified = thickness;
            public void SetAstm17421T(IQuantityValue<DistanceUnit> t) => T1 = t;
            public void SetAstm17422T(IQuantityValue<DistanceUnit> t) => T2 = t;
            public void SetAstm17424T(IQuantityValue<DistanceUnit> t) => T4 = t;
        }

        [Fact]
        public void AstmE747SetBHoldsWires6To11()
        {
            var port = new SetPort { AstmSet = AstmE747SingleWire.AstmE747Set.SetB };
            Calc.Resolve<ILookupIqiAstmE747UseCase>().Execute(port, port);
            Assert.Equal(new[] { 6, 7, 8, 9, 10, 11 }, port.Numbers);
        }

        [Fact]
        public void Iso192321SetW6HoldsWires6To12()
        {
            var port = new SetPort { WireSet = Iso19232SingleWire.Iso19232Set.W6 };
            Calc.Resolve<ILookupIqiIso192321UseCase>().Execute(port, port);
            Assert.Equal(Enumerable.Range(6, 7), port.Numbers);
        }

        [Fact]
        public void Iso192322SetH6HoldsHoles5To10()
        {
            var port = new SetPort { HoleSet = Iso19232Hole.Iso19232Set.H6 };
            Calc.Resolve<ILookupIqiIso192322UseCase>().Execute(port, port);
            Assert.Equal(Enumerable.Range(5, 6), port.Numbers);
        }

        [Fact]
        public void Iso192325ListsFifteenWirePairs()
        {
            var port = new SetPort();
            Calc.Resolve<ILookupIqiIso192325UseCase>().Execute(port);
            Assert.Equal(15, port.Pairs.Count);
            Assert.Equal(0.2, port.Pairs[9].Unsharpness.GetValueAs(DistanceUnit.MilliMeter), 9);
            Assert.Equal(0.1, port.Pairs[9].Diameter.GetValueAs(DistanceUnit.MilliMeter), 9);
        }

        [Fact]
        public void AstmE1742HoleThicknessIsTwoPercentInSteps()
        {
            // 1 in / 50 = 0.02 in, a whole number of 0.0025 in steps; the specification is 50 T.
            var port = new SetPort { Thickness = new DistanceValue(1, DistanceUnit.Inch) };
            Calc.Resolve<ILookupIqiAstmE1742UseCase>().Execute(port, port);
            Assert.Equal(0.02, port.T1!.GetValueAs(DistanceUnit.Inch), 9);
            Assert.Equal(1.016, port.T2!.GetValueAs(DistanceUnit.MilliMeter), 9);
            Assert.Equal(2.032, port.T4!.GetValueAs(DistanceUnit.MilliMeter), 9);
            Assert.Equal(1, port.Specified!.GetValueAs(DistanceUnit.Inch), 9);
        }

        [Fact]
        public void AstmE1025NumberIsTheThicknessInThousandthsOfAnInch()
        {
            var standard = Calc.Resolve<AstmE1025Standard>();
            var oneInch = new DistanceValue(1, DistanceUnit.Inch);
            Assert.Equal(20, standard.GetIndicatorNo(oneInch));
            Assert.Equal(0.02, standard.GetT(oneInch).GetValueAs(DistanceUnit.Inch), 9);
        }

        private static List<(string Name, string No)> Estimate(string standard, double mm, IqiClass iqiClass = IqiClass.ClassA, WallType wallType = WallType.SingleWall)
        {
            var port = new Port { Thickness = Calc.Mm(mm), IqiClass = iqiClass, WallType = wallType };
            var useCase = Calc.Resolve<IEstimateIqilUseCase>();
            switch (standard)
            {
                case "API 5L": useCase.Execute((IEstimateIqiInput)port, port); break;
                case "ISO 10893-7": useCase.Execute((IEstimateIqiIso108937Input)port, port); break;
                default: useCase.Execute((IEstimateIqiIso176362Input)port, port); break;
            }
            return port.Iqis;
        }

        [Fact]
        public void EstimatorApi5L() => Assert.Equal(
            new[] { ("IqiWireNo (ASTM E747)", "5"), ("IqiWireNo (ISO 19232-1)", "W13") }, Estimate("API 5L", 10)); // 8 < 10 <= 11 mm row

        [Fact]
        public void EstimatorIso108937() => Assert.Equal(
            new[] { ("IqiWireNo", "W14"), ("IqiHoleNo", "H5"), ("IqiDuplexNo", "D11") }, Estimate("ISO 10893-7", 10, IqiClass.ClassB)); // 8 < 10 <= 12 mm row

        [Theory]
        [InlineData(1.8, WallType.SingleWall, "W17", "H3", "D11")] // 1.5 < 1.8 <= 2 mm row
        [InlineData(33, WallType.DoubleWall, "W10", "H9", "D7")] // 30 < 33 <= 36 mm row, source side
        public void EstimatorIso176362(double mm, WallType wallType, string wire, string hole, string duplex) => Assert.Equal(
            new[] { ("IqiWireNo", wire), ("IqiHoleNo", hole), ("IqiDuplexNo", duplex) }, Estimate("ISO 17636-2", mm, IqiClass.ClassA, wallType));

        [Theory]
        [InlineData("API 5L")]
        [InlineData("ISO 10893-7")]
        [InlineData("ISO 17636-2")]
        public void EstimatorReportsAThicknessPastTheTable(string standard) =>
            Assert.Equal(new[] { ("IqiThicknessTooHigh", string.Empty) }, Estimate(standard, 120));
    }
}
