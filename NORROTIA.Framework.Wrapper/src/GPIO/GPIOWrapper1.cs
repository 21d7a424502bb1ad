/*
 * Static wrapper over a native GPIO library. The static constructor initializes the library once
 * before any member is first used. Pins are switched to output mode with SetPinAltFn, levels are
 * written as 1 or 0 and read back as bool, and CloseTheGPIO releases the library.
 */
using System.Runtime.InteropServices;


namespace NORROTIA.Framework.Wrapper.GPIO
{
    public static class GpioWrapper1
    {
        private const int FnGpio = -1;

        [DllImport("GPIOLib.dll", CharSet = CharSet.Auto)]
        private static extern bool SetPinAltFn(int pinNum, int altFn, bool dirOut);

        [DllImport("GPIOLib.dll", CharSet = CharSet.Auto)]
        private static extern void InitGPIOLib();


     
        [DllImport("GPIOLib.dll", CharSet = CharSet.Auto)]
        private static extern bool SetPinLevel(int gpioNum, int val);

        [DllImport("GPIOLib.dll", CharSet = CharSet.Auto)]
        private static extern void DeInitGPIOLib();

        [DllImport("GPIOLib.dll", CharSet = CharSet.Auto)]
        private static extern bool GetPinLevel(int gpioNum);
        static GpioWrapper1()
        {
            InitGPIOLib();
        }

        public static bool InitOutputPort(int port)
        {
            return SetPinAltFn(port, FnGpio, true);
        }

        /// <summary>
        /// Configures pins in array order and stops at the first failure, leaving earlier pins
        /// configured; the result is that of the last call made. An empty array returns false.
        /// </summary>
        public static bool SetDirectionAsOutput(int[] pinNumbers)
        {
            bool result = false;
            foreach (int pinNumber in pinNumbers)
            {
                result = SetPinAltFn(pinNumber, FnGpio, true);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }

        public static void SetLevelToHigh(int pinNumber)
        {
            SetPinLevel(pinNumber, 1);
        }

        public static void SetLevelToLow(int pinNumber)
        {
            SetPinLevel(pinNumber, 0);
        }

        /// <summary>
        /// This bool overload maps true to 1 and false to 0 through the two helpers, which resolve
        /// to the extern int overload.
        /// </summary>
        public static void SetPinLevel(int pinNumber, bool state)
        {
            if (state)
            {
                SetLevelToHigh(pinNumber);
            }
            else
            {
                SetLevelToLow(pinNumber);
            }
        }

        public static bool GetPinStatus(int pinNumber)
        {
            return GetPinLevel(pinNumber);
        }

        public static void CloseTheGPIO()
        {
            DeInitGPIOLib();
        }

        /// <summary>
        /// Initializes the library, then sets pins 107, 92 and 90 as outputs and drives each high;
        /// all return values are ignored.
        /// </summary>
        public static void TestGPIO88()
        {
            InitGPIOLib();
            SetPinAltFn(107, FnGpio, true);
            SetPinLevel(107, 1);
            SetPinAltFn(92, FnGpio, true);
            SetPinLevel(92, 1);
            SetPinAltFn(90, FnGpio, true);
            SetPinLevel(90, 1);
        }
    }
}
