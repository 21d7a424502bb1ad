/*
 * Numbers the flow configuration coils, counting up from 0 in declaration order, so ModbusInputs
 * is 16.
 */
namespace NORROTIA.USI.Flow
{
    public enum ModbusConfigAddressCoils
    { 
        CommunicationGprsDailySummary,
        CommunicationGprsEnabled,
        CommunicationGprsRelayOff1,
        CommunicationGprsRelayOff2,
        CommunicationGprsRelayOff3,
        CommunicationGprsRelayOff4,
        CommunicationGprsRelayOff5,
        CommunicationGprsRelayOff6,
        CommunicationGprsRelayOn1,
        CommunicationGprsRelayOn2,
        CommunicationGprsRelayOn3,
        CommunicationGprsRelayOn4,
        CommunicationGprsRelayOn5,
        CommunicationGprsRelayOn6,
        DeviceIsTemperatureManual,
        EngineerServiceReminderEnabled,
        ModbusInputs,

        /// <summary>
        /// Next is 16 + 8 = 24, which leaves coils 16 to 23 for the Modbus input block and marks
        /// the first free coil after it.
        /// </summary>
        Next = ModbusInputs + 8
    }
}
