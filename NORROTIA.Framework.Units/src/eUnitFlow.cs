/*
 * Flow units relative to litres per second, the member with Value 1, each tagged metric or
 * imperial. 1 L/s gives 86400 L/d, 0.001 m³/s, 3.6 m³/h and 86.4 m³/d. Precision is 2 for the
 * litre rates and 3 for the rest.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitFlow
    {
        [Description("L/s")]
        [Value(1f)]
        [Precision(2)]
        [UnitSystem(eUnitSystem.Metric)]
        LitrePerSecond,

        [Precision(2)]
        [Value(86400f)]
        [Description("L/d")]
        [UnitSystem(eUnitSystem.Metric)]
        LitrePerDay,

        [Description("m³/s")]
        [Value(0.001f)]
        [Precision(3)]
        [UnitSystem(eUnitSystem.Metric)]
        CubicmeterPerSecond,

        [UnitSystem(eUnitSystem.Metric)]
        [Description("m³/h")]
        [Value(3.6f)]
        [Precision(3)]
        CubicmeterPerHour,

        [Value(86.4f)]
        [UnitSystem(eUnitSystem.Metric)]
        [Description("m³/d")]
        [Precision(3)]
        CubicmeterPerDay,

        /// <summary>
        /// MGD and GPD factors differ by a factor of about a million: 1 L/s gives 0.022824466 MGD
        /// or 22824.467 GPD.
        /// </summary>
        [Value(0.022824466f)]
        [Description("MGD")]
        [UnitSystem(eUnitSystem.Imperial)]
        [Precision(3)]
        MillionGallonPerDay,

        [Precision(3)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Value(22824.467f)]
        [Description("GPD")]
        GallonPerDay,

        /// <summary>
        /// GPH is the GPD factor over 24: 22824.467 / 24 ≈ 951.02.
        /// </summary>
        [Precision(3)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Description("GPH")]
        [Value(951.0194f)]
        GallonPerHour,

        /// <summary>
        /// GPM is the GPH factor over 60: 951.0194 / 60 ≈ 15.850.
        /// </summary>
        [Value(15.850324f)]
        [Description("GPM")]
        [UnitSystem(eUnitSystem.Imperial)]
        [Precision(3)]
        GallonPerMinute,

        [Description("ft³/sec")]
        [UnitSystem(eUnitSystem.Imperial)]
        [Value(0.035314668f)]
        [Precision(3)]
        CubicfeetPerSecond
    }
}
