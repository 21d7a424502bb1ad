/*
 * Keeps the on/off state of six relays and six LEDs in two static arrays and pushes it to
 * hardware. Every mutator changes one or both arrays and then calls UpdateRelays, which picks a
 * path from Toolbox's board check: either driving GPIO pins for relays that have a pin entry, or
 * packing all twelve states into two bytes sent over SPI. Updated fires after each push. A relay
 * and the LED at the same index are stored separately, though several methods switch both
 * together.
 */
using System;

namespace NORROTIA.Framework.Wrapper {
    public static class RelayLed {
        private const int NumberOfRelays = 6;

        private static bool[] relayState;
        private static bool[] ledState;
        /// <summary>
        /// Pins in relay index order; on the GPIO path only relays with an entry here are driven,
        /// and the static constructor leaves the array empty.
        /// </summary>
        private static gpio.uIo[] gpioRelays;

        /// <summary>
        /// Both getters return the live arrays, so writes through them change state without
        /// reaching hardware until the next UpdateRelays.
        /// </summary>
        public static bool[] RelayState { get { return relayState; } }
        public static bool[] LedState { get { return ledState; } }

        public static event EventHandler Updated;
        static RelayLed() {
            relayState = new bool[NumberOfRelays];
            ledState = new bool[NumberOfRelays];
            gpioRelays = new gpio.uIo[] {};
        }

        /// <summary>
        /// Sets relay i and LED i together from state[i]; entries past the sixth are ignored, and a
        /// shorter array leaves the remaining indices unchanged.
        /// </summary>
        public static void ChangeState(params bool[] state) {
            for (int i = 0; i < state.Length && i < relayState.Length; ++i) {
                relayState[i] = ledState[i] = state[i];
            }
            UpdateRelays();
        }

        /// <summary>
        /// Indices outside 0-5 are skipped without error; both the relay and the LED at each valid
        /// index are switched.
        /// </summary>
        public static void TurnOn(params int[] index) {
            foreach (int i in index) {
                if (i >= 0 && i < relayState.Length) {
                    relayState[i] = true;
                }
            }
            foreach (int i in index) {
                if (i >= 0 && i < ledState.Length) {
                    ledState[i] = true;
                }
            }
            UpdateRelays();
        }

        public static void TurnOff(params int[] index) {
            foreach (int i in index) {
                if (i >= 0 && i < relayState.Length) {
                    relayState[i] = false;
                }
            }
            foreach (int i in index) {
                if (i >= 0 && i < ledState.Length) {
                    ledState[i] = false;
                }
            }
            UpdateRelays();
        }

        public static void TurnAllOn() {
            for (int i = 0; i < relayState.Length; ++i) {
                relayState[i] = true;
            }
            for (int i = 0; i < ledState.Length; ++i) {
                ledState[i] = true;
            }
            UpdateRelays();
        }

        public static void TurnAllOff() {
            for (int i = 0; i < relayState.Length; ++i) {
                relayState[i] = false;
            }
            for (int i = 0; i < ledState.Length; ++i) {
                ledState[i] = false;
            }
            UpdateRelays();
        }

        /// <summary>
        /// Relay-only counterpart of TurnOn: LED states stay as they are, but the LED bits are
        /// still resent on the SPI path.
        /// </summary>
        public static void TurnRelayOn(params int[] relayIndex) {
            foreach (int i in relayIndex) {
                if (i >= 0 && i < relayState.Length) {
                    relayState[i] = true;
                }
            }
            UpdateRelays();
        }

        public static void TurnRelayOff(params int[] relayIndex) {
            foreach (int i in relayIndex) {
                if (i >= 0 && i < relayState.Length) {
                    relayState[i] = false;
                }
            }
            UpdateRelays();
        }

        public static void TurnRelayAllOn() {
            for (int i = 0; i < relayState.Length; ++i) {
                relayState[i] = true;
            }
            UpdateRelays();
        }

        public static void TurnRelayAllOff() {
            for (int i = 0; i < relayState.Length; ++i) {
                relayState[i] = false;
            }
            UpdateRelays();
        }

        public static void TurnLedOn(params int[] ledIndex) {
            foreach (int i in ledIndex) {
                if (i >= 0 && i < ledState.Length) {
                    ledState[i] = true;
                }
            }
            UpdateRelays();
        }

        public static void TurnLedOff(params int[] ledIndex) {
            foreach (int i in ledIndex) {
                if (i >= 0 && i < ledState.Length) {
                    ledState[i] = false;
                }
            }
            UpdateRelays();
        }

        public static void TurnLedOnAll() {
            for (int i = 0; i < ledState.Length; ++i) {
                ledState[i] = true;
            }
            UpdateRelays();
        }

        public static void TurnLedOffAll() {
            for (int i = 0; i < ledState.Length; ++i) {
                ledState[i] = false;
            }
            UpdateRelays();
        }

        /// <summary>
        /// TurnRelay and TurnLed each call UpdateRelays, so one call pushes to hardware twice and
        /// raises Updated twice.
        /// </summary>
        public static void Turn(int index, bool state) {
            TurnRelay(index, state);
            TurnLed(index, state);
        }

        /// <summary>
        /// No bounds check here: an index outside 0-5 throws IndexOutOfRangeException before
        /// anything is sent.
        /// </summary>
        public static void TurnRelay(int index, bool state) {
            relayState[index] = state;
            UpdateRelays();
        }

        public static void TurnLed(int index, bool state) {
            ledState[index] = state;
            UpdateRelays();
        }

        /// <summary>
        /// Updated is raised after either hardware path, with a null sender because the class is
        /// static.
        /// </summary>
        public static void UpdateRelays() {
            if(Toolbox.IsToradex())
            {
                UpdateRelaysToradex();
            }
            else
            {
                UpdateRelaysEcon();
            }
            OnUpdated(new EventArgs());
        }

        private static void UpdateRelaysToradex()
        {
            for(int i = 0; i < NumberOfRelays; ++i)
            {
                if(gpioRelays.Length > i)
                {
                    if(relayState[i])
                    {
                        GpioWrapper.SetLevelToHigh(gpioRelays[i]);
                    }
                    else
                    {
                        GpioWrapper.SetLevelToLow(gpioRelays[i]);
                    }
                }
            }
        }

        private static void UpdateRelaysEcon()
        {
            string conf = "1001";
            string debug = string.Empty;

            // Builds a 16-character bit string: the fixed prefix 1001, then LEDs 5 down to 0, then
            // relays 5 down to 0. Example: all off gives 1001000000000000 = 0x9000, and relay 0
            // plus LED 0 on gives 1001000001000001 = 0x9041.
            for (int i = NumberOfRelays - 1; i >= 0; --i)
            {
                conf += ledState[i] ? "1" : "0";
                debug += i + ":" + ledState[i] + "  ";
            }

            for (int i = NumberOfRelays - 1; i >= 0; --i)
            {
                conf += relayState[i] ? "1" : "0";
            }

            // The leading 1 keeps the value at or above 0x8000, so the hex string always has four
            // digits and splits into two bytes, high byte first (0x9041 gives 0x90, 0x41).
            conf = Convert.ToString(Convert.ToInt32(conf, 2), 16);
            byte[] spiData = new byte[conf.Length / 2];
            for (int i = 0; i < conf.Length; i += 2)
            {
                spiData[i / 2] = Convert.ToByte(Convert.ToUInt32(conf.Substring(i, 2), 16));
            }
            SPI.Send(0x03, spiData);
        }

        private static void OnUpdated(EventArgs e)
        {
            if (Updated != null)
            {
                Updated(null, e);
            }
        }
    }
}
