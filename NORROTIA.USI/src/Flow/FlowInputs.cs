/*
 * Names each flow-side input value; Toolbox keys its display nicknames by these members.
 */
namespace NORROTIA.USI.Flow
{
    public enum FlowInputs
    {
        Flow,
        Distance,
        Level,
        Temperature,
        Ph,
        CurrentLoop1,
        CurrentLoop2,
        CurrentLoop3,
        Modbus1,
        Modbus2,
        Modbus3,
        Modbus4
    }
}
