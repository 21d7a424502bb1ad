/*
 * Gives fixed start addresses for configuration values in a Modbus holding-register map, grouped
 * into application, communication, engineer service and product blocks. The gap between one member
 * and the next is the number of registers that value may occupy.
 */
namespace NORROTIA.USI.Level
{
    public enum ModbusConfigAddressHolding
    {
        #region Application
        /// <summary>
        /// Each details text field gets ten registers: 0, 10, 20, and so on up to 90.
        /// </summary>
        ApplicationDetailsAddress = 0,
        ApplicationDetailsComment = 10,
        ApplicationDetailsContact = 20,
        ApplicationDetailsCountry = 30,
        ApplicationDetailsFax = 40,
        ApplicationDetailsId = 50,
        ApplicationDetailsName = 60,
        ApplicationDetailsPhone = 70,
        ApplicationDetailsPostcode = 80,
        ApplicationDetailsTown = 90,
        ApplicationGraphRange = 100,
        ApplicationLogInterval = 102,
        ApplicationUnitWeight = 104,
        ApplicationUnitLength = 105,
        ApplicationUnitSystem = 106,
        ApplicationUnitTemperature = 107,
        ApplicationUnitVolume = 108,
        ApplicationSoftThreshold = 109,
        ApplicationWindowTrackingSill = 111,
        #endregion

        #region Communication
        CommunicationGprsDailysummaryHour = 113,
        CommunicationGprsDailysummaryMinute = 114,
        /// <summary>
        /// The mobile number takes ten registers, 115 to 124.
        /// </summary>
        CommunicationGprsMobileNumber = 115,
        CommunicationModbusSlaveAddress = 125,
        CommunicationModbusSlaveBaudrate = 126,
        CommunicationModbusSlaveDatabits = 127,
        CommunicationModbusSlaveMode = 128,
        CommunicationModbusSlaveParity = 129,
        CommunicationModbusSlaveStopBits = 130,
        #endregion

        #region Engineer service
        EngineerServiceNextDate = 131,
        EngineerServiceReminderDayBefore = 133,
        #endregion

        #region Products
        LoopsOutputs = 135,
        Relays = 169,
        Tanks = 241,
        /// <summary>
        /// Product blocks are wider: 135 to 169 leaves 34 registers and 169 to 241 leaves 72, while
        /// Tanks run up to 599.
        /// </summary>
        Next = 599
        #endregion
    }
}
