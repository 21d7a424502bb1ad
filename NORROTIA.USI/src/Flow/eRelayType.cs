/*
 * Lists the relay functions: flow, level and distance switches, temperature, sampler, penstock up
 * and down, and following internal pH, a current loop or a Modbus input.
 */
namespace NORROTIA.USI.Flow
{
    public enum eRelayType
    {
        Disabled, 
        [Framework.Description("Flow Switch")]      FlowSwitch, 
        [Framework.Description("Level Switch")]     LevelSwitch, 
        [Framework.Description("Distance Switch")]  DistanceSwitch, 
        /// <summary>
        /// Like Disabled, Temperature and Sampler carry no Description attribute.
        /// </summary>
        Temperature, 
        Sampler, 
        [Framework.Description("Penstock Up")]      PenstockUp, 
        [Framework.Description("Penstock Down")]    PenstockDown,
        [Framework.Description("pH Internal")]      pHinternal,
        [Framework.Description("4-20mA Input 1")]   Loop1,
        [Framework.Description("4-20mA Input 2")]   Loop2,
        [Framework.Description("4-20mA Input 3")]   Loop3,
        [Framework.Description("Modbus Input 1")]   Modbus1,
        [Framework.Description("Modbus Input 2")]   Modbus2,
        [Framework.Description("Modbus Input 3")]   Modbus3,
        [Framework.Description("Modbus Input 4")]   Modbus4
        
    }
}
