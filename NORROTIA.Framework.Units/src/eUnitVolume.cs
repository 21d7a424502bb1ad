/*
 * Volume units relative to litres, the member with Value 1: 1000 L gives 1 m³, about 35.3 ft³,
 * 220.0 imperial gallons or 264.2 US gallons. Litres use precision 0 and the rest use 1.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitVolume
    {
        [Description("L")]
        [UnitSystem(eUnitSystem.Metric)]
        [Value(1f)]
        [Precision(0)]
        Litre,

        [UnitSystem(eUnitSystem.Metric)]
        [Precision(1)]
        [Value(0.001f)]
        [Description("m³")]
        CubicMetre,

        [Description("ft³")]
        [Value(0.035314668f)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Precision(1)]
        CubicFeet,

        [Precision(1)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Value(0.21996924f)]
        [Description("Imp.Gal.")]
        ImperialGallon,

        [UnitSystem(eUnitSystem.Imperial)]
        [Description("US Gal.")]
        [Value(0.26417208f)]
        [Precision(1)]
        USGallon
    }
}
