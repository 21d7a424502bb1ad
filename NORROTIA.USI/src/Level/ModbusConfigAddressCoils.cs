/*
 * Numbers the level configuration coils from 0 in declaration order, so Relays1 to Relays6 are
 * coils 16 to 21.
 */
namespace NORROTIA.USI.Level
{
    public enum ModbusConfigAddressCoils
    { 
        ApplicationWindowTrackingDisplayed,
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
        EngineerServiceReminderEnabled,
        Relays1,
        Relays2,
        Relays3,
        Relays4,
        Relays5,
        Relays6,
        /// <summary>
        /// Tanks1 is 22, and Tanks2 at Tanks1 + 3 = 25 leaves three coils, 22 to 24, for the first
        /// tank.
        /// </summary>
        Tanks1,
        Tanks2 = Tanks1 + 3,

        /// <summary>
        /// Next is 25 + 3 = 28, which gives the second tank coils 25 to 27 and marks the first free
        /// coil.
        /// </summary>
        Next = Tanks2 + 3
    }
}
