/*
 * Drives six relays on GPIO pins 86, 88, 90, 99, 92 and 107, which the static constructor sets as
 * low outputs before first use. There are two paths. TurnOn and TurnOff drive one pin directly and
 * raise no event, while TurnOnAll, TurnOffAll and TurnOnOff go through RelayLed and raise
 * RelayChanged. GetState and AreAllOff read RelayLed.RelayState, not the local relayState array.
 */
namespace NORROTIA.Framework.Wrapper
{
    using System;
    public static class Relays
    {
        public static event EventHandler RelayChanged;
        private static bool[] relayState;
        private static gpio.uIo[] relayPorts;

        static Relays()
        {
            relayState = new bool[6];

            relayPorts = new gpio.uIo[6];
            relayPorts[0].number = 86;
            relayPorts[0].type = 32;
            relayPorts[1].number = 88;
            relayPorts[1].type = 32;
            relayPorts[2].number = 90;
            relayPorts[2].type = 32;
            relayPorts[3].number = 99;
            relayPorts[3].type = 32;
            relayPorts[4].number = 92;
            relayPorts[4].type = 32;
            relayPorts[5].number = 107;
            relayPorts[5].type = 32;

            // set all relays to output mode with off state
            for (int i = 0; i < relayPorts.Length; i++)
            {
                GpioWrapper.SetDirectionAsOutput(relayPorts[i]);
                GpioWrapper.SetLevelToLow(relayPorts[i]);
                relayState[i] = false;
            }
        }

        private static void RelayLed_Updated(object sender, EventArgs e)
        {
            OnRelayChanged(new EventArgs());
        }

        public static bool GetState(int relayIndex)
        {
            return RelayLed.RelayState[relayIndex];
        }

        /// <summary>
        /// relayIndex must be 0 to 5. This writes the pin only: relayState is not updated and no
        /// RelayChanged event is raised.
        /// </summary>
        public static void TurnOn(int relayIndex)
        {
            GpioWrapper.SetLevelToHigh(relayPorts[relayIndex]);
        }

        public static void TurnOff(int relayIndex)
        {
            GpioWrapper.SetLevelToLow(relayPorts[relayIndex]);
        }

        /// <summary>
        /// Switches all relays through RelayLed, then marks relayState on and rewrites all six pins
        /// through UpdateRelays, which also raises RelayChanged.
        /// </summary>
        public static void TurnOnAll()
        {
            RelayLed.TurnAllOn();
            for (int i = 0; i < relayPorts.Length; i++)
                relayState[i] = true;
            UpdateRelays();
        }

        public static void TurnOffAll()
        {
            RelayLed.TurnAllOff();
            for (int i = 0; i < relayState.Length; i++)
                relayState[i] = false;
            UpdateRelays();
        }

        public static bool AreAllOff()
        {
            bool allOff = true;
            // Stops at the first relay found on; an empty state array counts as all off.
            for (int i = 0; i < RelayLed.RelayState.Length && allOff != false; i++)
                allOff &= !RelayLed.RelayState[i];

            return allOff;
        }

        public static void OnRelayChanged(EventArgs e)
        {
            // Handlers get null as the sender.
            if (RelayChanged != null)
                RelayChanged(null, e);
        }

        /// <summary>
        /// Invoke RelayChanged event
        /// </summary>
        public static void UpdateRelays()
        {
            GpioWrapper.SetPinLevel(relayPorts[0], relayState[0]);
            GpioWrapper.SetPinLevel(relayPorts[1], relayState[1]);
            GpioWrapper.SetPinLevel(relayPorts[2], relayState[2]);
            GpioWrapper.SetPinLevel(relayPorts[3], relayState[3]);
            GpioWrapper.SetPinLevel(relayPorts[4], relayState[4]);
            GpioWrapper.SetPinLevel(relayPorts[5], relayState[5]);
            OnRelayChanged(new EventArgs());
        }

        /// <summary>
        /// Changes the relay only through RelayLed, leaving the pins and relayState untouched, then
        /// raises RelayChanged.
        /// </summary>
        public static void TurnOnOff(int relayIndex, bool state)
        {
            if (state)
                RelayLed.TurnOn(new int[] { relayIndex });
            else
                RelayLed.TurnOff(new int[] { relayIndex });
            OnRelayChanged(new EventArgs());
        }
    }
}
