/*
 * Weight units with no Value 1 member, so the base is not listed; 1000 base units give 1 tonne,
 * about 0.984 long ton, 1.102 short ton or 2204.6 lb.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitWeight
    {
        [Value(0.001f)]
        [UnitSystem(eUnitSystem.Metric)]
        [Description("Tonnes")]
        [Precision(3)]
        TonneMetric,

        [Precision(3)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Value(0.0009842066f)]
        [Description("Long Ton")]
        LongTon,

        [UnitSystem(eUnitSystem.Imperial)]
        [Description("Short Ton")]
        [Value(0.0011023113f)]
        [Precision(3)]
        ShortTon,

        [UnitSystem(eUnitSystem.Imperial)]
        [Description("lb")]
        [Value(2.2046226f)]
        [Precision(3)]
        Pound
    }
}
