/*
 * Tests four helpers: unit conversion and display, enum attribute lookup, a two-point calibration
 * line, and the Modbus CRC-16. The selected unit is a static property on each closed Unit<T> type,
 * so every instance of that type shares it. Each unit test therefore sets it before building
 * values, because tests can run in any order and would otherwise see whatever an earlier test
 * left.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Framework;
using NORROTIA.Framework.Units;

namespace Tests
{
    [TestClass]
    public class UnitsTests
    {
        [TestMethod]
        public void ValueShowsInTheSelectedUnitAndIsKeptInTheBaseUnit()
        {
            Unit<eUnitDistance>.SelectedUnit = eUnitDistance.Metre;
            // The middle argument is the starting base value: 2000 base reads as 2.0 m, so the
            // base is a thousandth of a metre.
            var level = new Unit<eUnitDistance>(0, 2000, 10000);

            Assert.AreEqual(2.0, level.ValueUnit, 1e-6);
            Assert.AreEqual("2.000 m", level.ToString());
            Assert.AreEqual("m", level.UnitAbbreviation);

            level.ValueUnit = 3.5;
            Assert.AreEqual(3500.0, level.ValueBase, 1e-3);

            // Setting the abbreviation picks the matching enum member. Existing instances keep
            // their base value and only change how it is shown.
            Unit<eUnitDistance>.SelectedUnitAbbreviation = "mm";
            Assert.AreEqual(eUnitDistance.Millimetre, Unit<eUnitDistance>.SelectedUnit);
            Assert.AreEqual(3500.0, level.ValueUnit, 1e-3);
        }

        [TestMethod]
        public void FixedUnitIgnoresTheSharedUnit()
        {
            Unit<eUnitFlow>.SelectedUnit = eUnitFlow.LitrePerSecond;
            var flow = new Unit<eUnitFlow>(0, 10, 100);
            // A fixed unit applies to this one instance only. Base 10 L/s × 3.6 gives 36 m³/h.
            flow.SelectedUnitFixAbbreviation = "m³/h";

            Assert.AreEqual(36.0, flow.ValueUnit, 1e-4);
            Assert.AreEqual("36.000 m³/h", flow.ToString());
            // The static formatter still uses the shared L/s and shows two decimals, where this
            // instance's ToString shows three.
            Assert.AreEqual("10.00 L/s", Unit<eUnitFlow>.GetValUnit(10));
        }

        [TestMethod]
        public void TemperatureAddsTheFahrenheitOffsetForSharedAndFixedUnits()
        {
            Unit<eUnitTemperature>.SelectedUnit = eUnitTemperature.Fahrenheit;
            var shared = new UnitTemperature(-20, 100, 80);
            // The offset is added as well as the scale: 100 °C × 1.8 + 32 = 212 °F. Writing 32 °F
            // back gives 0 base.
            Assert.AreEqual(212.0, shared.ValueUnit, 1e-6);
            Assert.AreEqual("212.00 °F", shared.ToString());
            shared.ValueUnit = 32;
            Assert.AreEqual(0.0, shared.ValueBase, 1e-6);

            Unit<eUnitTemperature>.SelectedUnit = eUnitTemperature.Celsius;
            var fixedF = new UnitTemperature(-20, 100, 80);
            fixedF.SelectedUnitFix = eUnitTemperature.Fahrenheit;
            Assert.AreEqual(212.0, fixedF.ValueUnit, 1e-6);
            // The earlier instance follows the shared unit, now Celsius, so its 0 base reads as 0.
            Assert.AreEqual(0.0, shared.ValueUnit, 1e-6);
        }

        /// <summary>
        /// Only First has attributes, so Second tests the fallbacks.
        /// </summary>
        private enum Sample
        {
            [NORROTIA.Framework.Description("First item")]
            [DoubleDescription("1st", "First item")]
            [Value(2.5f)]
            [Precision(4)]
            First,
            Second
        }

        [TestMethod]
        public void EnumAttributesAreReadAndMissingOnesFallBack()
        {
            // Returns every member of the argument's enum type in declaration order, whichever
            // member is passed.
            CollectionAssert.AreEqual(new System.Enum[] { Sample.First, Sample.Second }, Toolbox.GetEnumItem(Sample.Second));
            Assert.AreEqual("First item", Toolbox.GetEnumDescription(Sample.First));
            Assert.AreEqual("Second", Toolbox.GetEnumDescription(Sample.Second));
            // Passing true picks the short text and the default picks the long text. With no
            // attribute, the member name is returned.
            Assert.AreEqual("1st", Toolbox.GetEnumDoubleDescription(Sample.First, true));
            Assert.AreEqual("First item", Toolbox.GetEnumDoubleDescription(Sample.First));
            Assert.AreEqual("Second", Toolbox.GetEnumDoubleDescription(Sample.Second, true));
            Assert.AreEqual(2.5f, Toolbox.GetEnumValue(Sample.First));
            Assert.AreEqual(0f, Toolbox.GetEnumValue(Sample.Second));
            Assert.AreEqual(4, Toolbox.GetEnumPrecision(Sample.First));
        }

        [TestMethod]
        public void CalibrationLineThroughTwoPointsConvertsBothWays()
        {
            var adcToMa = new CalibrationParameters();
            // The line runs through (557, 4) and (2921, 20). Revert(12) = 557 + 8 × 2364 / 16 =
            // 1739.
            adcToMa.Initialize(557, 4, 2921, 20);
            Assert.AreEqual(4.0, adcToMa.Convert(557), 1e-9);
            Assert.AreEqual(20.0, adcToMa.Convert(2921), 1e-9);
            Assert.AreEqual(1739.0, adcToMa.Revert(12), 1e-9);

            var stream = new System.IO.MemoryStream();
            adcToMa.Save(new System.IO.BinaryWriter(stream));
            stream.Position = 0;
            // Starts from different parameters, so the check shows that Load replaces them.
            var loaded = new CalibrationParameters(1, 0);
            loaded.Load(new System.IO.BinaryReader(stream));
            Assert.AreEqual(adcToMa.Convert(1000), loaded.Convert(1000), 1e-9);
        }

        [TestMethod]
        public void ModbusCrcIsLowByteFirstAndZeroOverAWholeFrame()
        {
            byte[] request = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A };
            CollectionAssert.AreEqual(new byte[] { 0xC5, 0xCD }, NORROTIA.Crc16.CalculateCrc(request));
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };
            // Appending the CRC low byte first leaves a zero remainder over the whole frame.
            CollectionAssert.AreEqual(new byte[] { 0, 0 }, NORROTIA.Crc16.CalculateCrc(frame));
            // The length argument limits the CRC to the first six bytes.
            CollectionAssert.AreEqual(new byte[] { 0xC5, 0xCD }, NORROTIA.Crc16.CalculateCrc(frame, 6));
        }
    }
}
