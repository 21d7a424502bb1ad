/*
 * Distance units relative to millimetres, the member with Value 1: 1000 mm × 0.001 gives 1 m, and
 * 25.4 mm × 0.03937008 gives about 1 in.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitDistance
    {
        [Value(1f)]
        [Description("mm")]
        [Precision(0)]
        [UnitSystem(eUnitSystem.Metric)]
        Millimetre,

        [Precision(3)]
        [Value(0.001f)]
        [Description("m")]
        [UnitSystem(eUnitSystem.Metric)]
        Metre,

        [Description("in")]
        [Value(0.03937008f)]
        [Precision(3)]
        [UnitSystem(eUnitSystem.Imperial)]
        Inch,

        [UnitSystem(eUnitSystem.Imperial)]
        [Description("ft")]
        [Precision(3)]
        [Value(0.0032808399f)]
        Feet
    }
}
