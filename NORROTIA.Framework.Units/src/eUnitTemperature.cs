/*
 * Both members have Value 1, so the coefficient leaves values unchanged; UnitTemperature applies
 * the Fahrenheit scale and offset.
 */
namespace NORROTIA.Framework.Units
{
    public enum eUnitTemperature
    {
        [UnitSystem(eUnitSystem.Metric)]
        [Value(1f)]
        [Description("°C")]
        [Precision(2)]
        Celsius,

        [Precision(2)]
        [UnitSystem(eUnitSystem.Imperial)]
        [Value(1f)]
        [Description("°F")]
        Fahrenheit
    }
}
