/*
 * Declares enums for the UsiFlow format: channel codes with fixed numeric values, current loop
 * input kinds and a min/avg/max selector.
 */
namespace Inquisitor10.ReadFile.UsiFlow
{
    /// <summary>
    /// Members carry explicit, non-contiguous values, so casting a number to this enum depends on
    /// these exact codes.
    /// </summary>
    public enum CODE_DATA
    {
        Distance = 0x00,
        Level = 0x01,
        Flow = 0x0A,
        Temperature = 0x14,
        Loop1 = 0x1E,
        Loop2 = 0x28,
        Loop3 = 0x32,
        Loop4 = 0x3C,
        Modbus1 = 0x47,
        Modbus2 = 0x48,
        Modbus3 = 0x49,
        Modbus4 = 0x4A,
        Error = 0xFF
    }

    public enum CurrentLoopInputType1
    {
        Disabled,
        pH,
        Redox,
        DO,
        Chlorine,
        Temperature,
        Brix,
        RawADC,
        MilliAmp
    }

    public enum ValueMath
    {
        Min,
        Avg,
        Max,
    }
}
