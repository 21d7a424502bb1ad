/*
 * Wraps a native GPIO API for Windows CE. A handle is opened once in the static constructor, and
 * pin direction and level calls run through it. Each method except SetPinLevel first checks
 * Toolbox.IsWindowsCe(); on other platforms, setters do nothing and getters return ioInput or Low.
 * Setters and GetLevel throw if opening failed. Levels can only be set after SetDirectionAsOutput
 * has been called for the pin.
 */
using System;
using NORROTIA.Framework;

namespace NORROTIA.Framework.Wrapper
{
    public static class GpioWrapper
    {
        #region Private fields
        /// <summary>
        /// Native handle from Gpio_Init, shared by every call; it stays IntPtr.Zero when not
        /// running on Windows CE.
        /// </summary>
        private static IntPtr hGpio;
        /// <summary>
        /// True only if Gpio_Open succeeded; it stays false on other platforms, where no path
        /// checks it.
        /// </summary>
        private static bool isInitialized;
        #endregion

        #region Collections
        public enum Levels
        {
            High,
            Low
        }
        #endregion

        #region Static constructor
        /// <summary>
        /// Runs once, before first member access, so a failed open is never retried and every
        /// checked call throws afterward.
        /// </summary>
        static GpioWrapper()
        {
            if(Toolbox.IsWindowsCe())
            {
                GpioWrapper.hGpio = gpio.Gpio_Init(null);
                GpioWrapper.isInitialized = gpio.Gpio_Open(GpioWrapper.hGpio);
            }
        }
        #endregion
        
        #region Methods
        public static void SetDirectionAsInput(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                CheckInitialization();
                gpio.Gpio_SetDir(GpioWrapper.hGpio, io, gpio.tIoDirection.ioInput);
            }
        }

        public static void SetDirectionAsOutput(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                CheckInitialization();
                // The pin is switched to GPIO use before being made an output; input setup skips
                // this step.
                gpio.Gpio_ConfigureAsGpio(GpioWrapper.hGpio, io);
                gpio.Gpio_SetDir(GpioWrapper.hGpio, io, gpio.tIoDirection.ioOutput);
            }
        }

        public static gpio.tIoDirection GetDirection(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                return gpio.Gpio_GetDir(GpioWrapper.hGpio, io);
            }

            return gpio.tIoDirection.ioInput;
        }

        public static void SetLevelToHigh(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                CheckInitialization();

                // Only an explicit ioInput blocks the write; any other direction value passes.
                if (GetDirection(io) == gpio.tIoDirection.ioInput)
                {
                    throw new System.InvalidOperationException(
                        "The IO must be an Output to set its level");
                }

                gpio.Gpio_SetLevel(hGpio, io, gpio.tIoLevel.ioHigh);
            }
        }

        public static void SetLevelToLow(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                CheckInitialization();

                if (GetDirection(io) == gpio.tIoDirection.ioInput)
                {
                    throw new System.InvalidOperationException(
                        "The IO must be an Output to set its level");
                }

                gpio.Gpio_SetLevel(hGpio, io, gpio.tIoLevel.ioLow);
            }
        }

        /// <summary>
        /// State true goes to SetLevelToHigh and false to SetLevelToLow, with the same output check
        /// and exceptions.
        /// </summary>
        public static void SetPinLevel(gpio.uIo pinNumber, bool state)
        {
            if(state)
            {
                SetLevelToHigh(pinNumber);
            }
            else
            {
                SetLevelToLow(pinNumber);
            }
        }

        public static Levels GetLevel(gpio.uIo io)
        {
            if(Toolbox.IsWindowsCe())
            {
                CheckInitialization();

                if (gpio.Gpio_GetLevel(GpioWrapper.hGpio, io) == gpio.tIoLevel.ioHigh)
                {
                    return GpioWrapper.Levels.High;
                }
                else
                {
                    return GpioWrapper.Levels.Low;
                }
            }

            // Off Windows CE, every pin reads as Low.
            return GpioWrapper.Levels.Low;
        }

        #region Helper methods
        private static void CheckInitialization()
        {
            if (!GpioWrapper.isInitialized)
            {
                throw new System.InvalidOperationException(
                    "The GPIO has not been initialized");
            }
        }
        #endregion
        #endregion
    }
}
