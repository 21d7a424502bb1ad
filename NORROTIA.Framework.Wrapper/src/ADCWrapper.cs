using Microsoft.Win32;
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>ADC Input wrapper</summary>
	public static class ADCWrapper
    {
        /// <summary>Data read from ADC Port</summary>
        public static int AdcDataRead = 0;

        /// <summary>
        /// Channel numbers in reverse: the pH input is channel 3, Input1 channel 2, Input2 channel
        /// 1 and Input3 channel 0.
        /// </summary>
        public static byte PhInput = 3;
        public static byte Input1 = 2;
        public static byte Input2 = 1;
        public static byte Input3 = 0;
        
        /// <summary>Return Status of ADC</summary>
        public static Boolean returnValue = false;

        /// <summary>Address for the ADC port</summary>
        private static IntPtr[] ADCPortLocation = new IntPtr[4];


		/// <summary>Create handle for Adc port in Iontach device</summary>
		/// <params name="portName">Name of the ADC port</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_Init" )]
        private static extern IntPtr Adc_Init( string portName );

		/// <summary>Destroyes all handles to the reserved Adc, as a consequence of this step this driver will recognize any Adc as available from this point </summary>
		/// <params name="hPort">Driver's handle of the required ADC</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_Deinit" )]
        private static extern Boolean Adc_Deinit( IntPtr hPort );

		/// <summary>Opens or reopens an ADC Port</summary>
		/// <params name="hPort">Driver's handle of the required ADC</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_Open" )]
        private static extern Boolean Adc_Open( IntPtr hPort );

		/// <summary>Closes a previously open ADC Port</summary>
		/// <params name="hPort">Driver's handle of the required ADC</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_Close" )]
        private static extern Boolean Adc_Close( IntPtr hPort );

		/// <summary>Sample the ADC port</summary>
		/// <params name="hPort">Driver's handle of the port to be read</params>
		/// <params name="microVolts">Pointer to be updated with the sampled values</params>
		/// <params name="maxBytes">Maximum number of bytes to read</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_Read" )]
        private static extern uint Adc_Read( IntPtr hPort, IntPtr microVolts, uint maxBytes );

		/// <summary>Gets a uint specific configuration parameter if possible, or an error code otherwise</summary>
		/// <params name="hPort">Driver's handle of the required ADC</params>
		/// <params name="paramName">Null-terminated string identifying the required configuration parameter</params>
		/// <params name="pValue">Pointer to a value to be updated with the required configuration parameter</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_GetConfigInt" )]
        private static extern uint Adc_GetConfigInt( IntPtr hPort, string paramName, IntPtr pValue );

		/// <summary>Sets a uint specific configuration parameter if possible</summary>
		/// <params name="hPort">Driver's handle of the required ADC</params>
		/// <params name="paramName">Null-terminated string identifying the required configuration parameter</params>
		/// <params name="pValue">Value of the required configuration parameter</params>
		/// <params name="storageType">Determine where to save permanent configuration</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_SetConfigInt" )]
        private static extern Boolean Adc_SetConfigInt( IntPtr hPort, string paramName, uint pValue, TdxCommon.ParamStorageType storageType );

		/// <summary>Obtains ADC driver version features</summary>
		/// <params name="ver">Pointer to version structure</params>
		[System.Runtime.InteropServices.DllImport( "TdxAllLibrariesDll.dll", EntryPoint = "Adc_GetVersion" )]
        private static extern void Adc_GetVersion( ref TdxCommon.tVersion ver );

		/// <summary>Obtains the coefficient for convention ADC value to microvolts</summary>
		/// <params name="channel">ADC channel number</params>
		[System.Runtime.InteropServices.DllImport("TdxAllLibrariesDll.dll", EntryPoint = "MicrovoltsPerLsb", CharSet = CharSet.Auto)]
        private static extern int MicrovoltsPerLsb(byte channel);

		/// <summary>Static constructor, reserve ADC1, ADC2, ADC3 and ADC4 port with typical settings</summary>
		static ADCWrapper()
        {
            // Handle slots 0 to 3 hold ADC1 to ADC4; a port that fails to initialise leaves its
            // slot holding whatever Adc_Init returned.
            ADCPortInit("ADC1",0);
            ADCPortInit("ADC2",1);
            ADCPortInit("ADC3",2);
            ADCPortInit("ADC4",3);

            // Reserve the ADC's handle
            foreach (IntPtr intPtr in ADCPortLocation)
            {
                try
                {
                    // Configure the ADC's handle with the following setting
                    configureADC(intPtr, 12, 8);
                }
                catch (Exception)
                {
                    System.Diagnostics.Debug.WriteLine("Error initialize ADC Toradex");
                }
            }
        }

        /// <summary>Init ADC Port</summary>
        /// <param name="PortName">Port name</param>
        /// <param name="portIndex">Port index in the ADC port list</param>
        private static void ADCPortInit(string PortName,int portIndex)
        {
             ADCPortLocation[portIndex] = Adc_Init(PortName);
        }

        /// <summary>Open the ADC port</summary>
        private static Boolean ADCOpen(IntPtr ptr)
        {
            return Adc_Open(ptr);
        }

        /// <summary>Close the ADC port</summary>
        public static Boolean ADCClose(IntPtr ptr)
        {
            return Adc_Close(ptr);
        }

        /// <summary>Configure the ADC port with the requested resolution and average sampling</summary>
        /// <param name="adcHandle">ADC handle</param>
        /// <param name="resolution">Resolution to set</param>
        /// <param name="averageSample">Average sampling</param>
        private static bool configureADC(IntPtr adcHandle, uint resolution, uint averageSample)
        {
            Boolean returnTemp = false;

            // Setting the resolution (7 ... 31)
            returnTemp = Adc_SetConfigInt(adcHandle, "BitResolution", resolution, TdxCommon.ParamStorageType.StoreToRegistry);

            // Setting the avarage sampling (0 - 127)
            returnTemp = Adc_SetConfigInt(adcHandle, "AvgSamples", averageSample, TdxCommon.ParamStorageType.StoreToRegistry);

            // Enable through Adc_Open
            returnTemp = Adc_Open(adcHandle);

            return returnTemp;
        }

        /// <summary>Read ADC Data for the requested port number</summary>
        /// <param name="index">0 - 3, requested port number</param>
        /// <returns>Data read from ADC port</returns>
       	public unsafe static uint ADCReadData(int index)
        {
            // index must be 0 to 3 or the array access throws. A port that did not initialise
            // reads as 0.
            IntPtr ptr = ADCPortLocation[index];
            // Shared static buffer: concurrent reads on different ports overwrite each other's
            // result.
            AdcDataRead = 0;
            if (ptr != IntPtr.Zero)
            {
				// Pins the static field so the driver can write 4 bytes straight into it;
				// returnValue is true when the driver reports a non-zero result.
				fixed ( int* ptr2 = &AdcDataRead )
				{
					returnValue = Convert.ToBoolean(Adc_Read(ADCPortLocation[index], (IntPtr)((void*)ptr2), 4u));
				}
			}
            // A negative reading becomes a large unsigned value, for example -1 becomes
            // 4294967295.
            return (uint)Convert.ToInt32(AdcDataRead);
        }
    }
}
