/*
 * Lists the sources a loop output can follow: flow, internal pH, three 4-20 mA inputs or four
 * Modbus inputs.
 */
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
    public enum FlowLoopOutputType
    {
        /// <summary>
        /// Disabled, at value 0, is what an unset field of this type holds.
        /// </summary>
        Disabled,
        Flow,        
        [Framework.Description("pH Internal")]  phInternal,
        [Framework.Description("4-20 mA Input 1")]   Loop1,
        [Framework.Description("4-20 mA Input 2")]   Loop2,
        [Framework.Description("4-20 mA Input 3")]   Loop3,
        [Framework.Description("Modbus Input 1")]   Modbus1,
        [Framework.Description("Modbus Input 2")]   Modbus2,
        [Framework.Description("Modbus Input 3")]   Modbus3,
        [Framework.Description("Modbus Input 4")]    Modbus4,
    }
}
