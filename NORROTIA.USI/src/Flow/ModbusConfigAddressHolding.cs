/*
 * Gives the start address of each configuration holding register in ascending order, and the gap
 * up to the next member is the number of registers kept for it. Filler members only occupy gaps,
 * and Next marks the first free address after the last field.
 */
namespace NORROTIA.USI.Flow
{
    public enum ModbusConfigAddressHolding
    {
        /// <summary>
        /// Each application detail text field gets ten registers; for example, Address covers 0 to
        /// 9 and Comment starts at 10. The mobile number further down also spans ten registers, 111
        /// to 120.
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
        ApplicationUnitFlow = 104,
        ApplicationUnitLength = 105,
        ApplicationUnitSystem = 106,
        ApplicationUnitTemperature = 107,
        ApplicationUnitVolume = 108,
        CommunicationGprsDailysummaryHour = 109,
        CommunicationGprsDailysummaryMinute = 110,
        CommunicationGprsMobileNumber = 111,
        CommunicationModbusSlaveAddress = 121,
        CommunicationModbusSlaveBaudrate = 122,
        CommunicationModbusSlaveDatabits = 123,
        CommunicationModbusSlaveMode = 124,
        CommunicationModbusSlaveParity = 125,
        CommunicationModbusSlaveStopBits = 126,
        /// <summary>
        /// From here on most device values are two registers apart: ApproachWidth uses 127 and 128,
        /// and ChannelWidth uses 129 and 130.
        /// </summary>
        DeviceApproachWidth = 127,
        DeviceChannelWidth = 129,
        /// <summary>
        /// Fills the single register 131 so that DeviceFlowSpan starts at 132.
        /// </summary>
        Filler1 = 131,
        DeviceFlowSpan = 132,
        DeviceHSFlumeSize = 134,
        DeviceManningMaterial = 135,
        DeviceManningType = 136,
        DevicePalmerBowlusSize = 137,
        DeviceParshalSize = 138,
        DeviceRectWeirSize = 139,
        DeviceType = 140,
        DeviceVNotchAngle = 141,
        /// <summary>
        /// Fills 142 and 143, between DeviceVNotchAngle and DeviceManningDiametre.
        /// </summary>
        Filler2 = 142,
        DeviceManningDiametre = 144,
        DeviceManningSlope1 = 146,
        DeviceManningSlope2 = 148,
        DeviceManningWidth = 150,
        DeviceMaxFlow = 152,
        DeviceNoFlow = 154,
        DeviceSillHeight = 156,
        DeviceSillWidth = 158,
        DeviceSlope = 160,
        /// <summary>
        /// The table takes 128 registers, 162 to 289.
        /// </summary>
        DeviceTable = 162,
        DeviceTemperatureManual = 290,
        DeviceThroatLength = 292,
        DeviceThroatWidth = 294,
        EngineerServiceNextDate = 296,
        EngineerServiceReminderDayBefore = 298,
        /// <summary>
        /// Block sizes: loop inputs take 44 registers, loop outputs 26, Modbus inputs 140 and
        /// relays 78.
        /// </summary>
        LoopsInputs = 300,
        LoopsOutputs = 344,
        ModbusInputs = 370,
        Relays = 510,
        SensorBlankingDistance = 588,
        SensorEchoDetectType = 590,
        SensorFilter = 591,
        SensorFilterAverageLength = 601,
        SensorFilterTurbCoeff = 603,
        SensorOffset = 605,
        SensorType = 607,

            /// <summary>
            /// SensorType is the single register 607, so Next is 608.
            /// </summary>
            Next = SensorType + 1
    }
}
