/*
 * Voltage units relative to millivolts: 1000 mV × 0.001 gives 1 V.
 */
namespace NORROTIA.Framework.Units
{
    public enum UnitsVoltage
    {
        [Value(1f)]
        [Precision(0)]
        [Description("mV")]
        Millivolt = 0,

        [Description("V")]
        [Precision(3)]
        [Value(0.001f)]
        Volt = 1,
    }

}
